/*
 * IParameterizable holder built either empty or from another IParameterizable's three properties.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.Parameters
{
	public class TransportParameterizable : IParameterizable
	{
		public int InstanceId { get; set; }
		public List<DefaultParameter> DefaultParameters { get; set; }
		public ParameterSource Source { get; set; }

		public TransportParameterizable() { }

		/// <summary>
		/// Assigns the Source and list that iParm returns without copying them; a null iParm throws
		/// NullReferenceException, which is rethrown unchanged.
		/// </summary>
		public TransportParameterizable(IParameterizable iParm)
		{
			try
			{
				InstanceId = iParm.InstanceId;
				Source = iParm.Source;
				DefaultParameters = iParm.DefaultParameters;
			}
			catch (Exception)
			{
				throw;
			}
		}
	}
}
