using Tortara.Framework.WebAPI.Client.ServiceWrappers.GenericScreens;
using Tortara.Framework.WebAPI.Shared;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Shared.Extensions
{
    public static class GenericRootTypeExtensions
    {
        /// <summary>
        /// Tries to resolve this genericRootType instance by its common property nodes root type and returns matching instance.
        /// </summary>
        public static GenericRootType GetGenericRootType(this GenericRootType rootType, int commonPropertyRootTypeID)
        {
            return Task.Run(() => GenericPropertyServiceWrapper.GetRootType(commonPropertyRootTypeID)).Result;
        }

        /// <summary>
        /// Gets this GenericRootType (or sub control's) preset property preferences.
        /// </summary>
        public static IEnumerable<GenericPropertyNodePreferenceKeyValue> GetPropertyTreePreferences(this GenericRootType rootType, Type control = null)
        {
            if(rootType == null)
            {
                throw new ArgumentNullException(nameof(rootType));
            }

            if(control != null)
            {
                return Task.Run(() => GenericPropertyServiceWrapper.GetPropertyTreePreferencesForControl(rootType.RootTypeId, control)).Result;
            }

            return Task.Run(() => GenericPropertyServiceWrapper.GetPropertyTreePreferences(rootType.RootTypeId)).Result;
        }
    }
}
