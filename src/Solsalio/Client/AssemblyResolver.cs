/*
 * Supplies a handler for failed assembly lookups that loads a fixed set of JSON, encoding,
 * primitives and service-model libraries from the folder holding this class's own assembly. A
 * matching name is served from that folder when its file exists; otherwise the handler returns
 * null and leaves the request unresolved.
 */
using System;
using System.IO;
using System.Reflection;

namespace Solsalio.Client
{
    public class AssemblyResolver
    {
        private const string NewtonsoftName = "Newtonsoft.Json";
        private const string SystemTextjsonName = "System.Text.Json";
        private const string SystemTextEncodingWebName = "System.Text.Encodings.Web";
        private const string SystemRuntimeCompilerServicesUnsafeName = "System.Runtime.CompilerServices.Unsafe";
        private const string MicrosofExtensionsPrimativesName = "Microsoft.Extensions.Primitives";
        private const string SystemServiceModelPrimativesName = "System.Servicemodel.Primitives";
        private const string SystemServiceModelHttpName = "System.Servicemodel.Http";

        public static Assembly NewtonsoftJsonResolveEventHandler(object sender, ResolveEventArgs args)
        {
            // A full name reads "Name, Version=…, Culture=…, PublicKeyToken=…", so the text before
            // the first comma is the simple name.
            var assemblyName = args.Name.Split(',')[0];
            // Matching is a case-insensitive prefix test, so longer names beginning with a listed
            // one also qualify.
            if (assemblyName.StartsWith(NewtonsoftName,StringComparison.InvariantCultureIgnoreCase)
                || assemblyName.StartsWith(SystemTextjsonName,StringComparison.InvariantCultureIgnoreCase)
                || assemblyName.StartsWith(SystemTextEncodingWebName, StringComparison.InvariantCultureIgnoreCase)
                || assemblyName.StartsWith(SystemRuntimeCompilerServicesUnsafeName, StringComparison.InvariantCultureIgnoreCase)
                || assemblyName.StartsWith(MicrosofExtensionsPrimativesName, StringComparison.InvariantCultureIgnoreCase)
                || assemblyName.StartsWith(SystemServiceModelPrimativesName, StringComparison.InvariantCultureIgnoreCase)
                || assemblyName.StartsWith(SystemServiceModelHttpName, StringComparison.InvariantCultureIgnoreCase))
            {
                // For "System.Text.Json" this builds "<this assembly's
                // folder>\System.Text.Json.dll".
                var assemblyPath = Path.Combine(Path.GetDirectoryName(Assembly.GetAssembly(typeof(AssemblyResolver)).Location), assemblyName) + ".dll";
                if (File.Exists(assemblyPath))
                {
                    // The file is loaded by its exact path, whatever version was requested.
                    return Assembly.LoadFile(assemblyPath);
                }
            }
            return null;
        }
    }
}
