/*
 * Sends stored-procedure calls to a remote data-access web API and turns the replies into
 * DataSets, output-parameter collections or one plain object. Each public method fills a
 * RemoteDataAccessDTO with a procedure name and, depending on the overload, raw values, a
 * SQLParameters list, a SqlParameter array or a DataSet. It gets an HttpClient from
 * HttpClientHelper for MasterAuthTokenSingleton.Instance.BaseURL and posts the DTO to the route
 * for its operation. Before sending, the AdjustDBNull overloads replace DBNull.Value, in place on
 * the caller's own values, with the marker string "System.DBNull.Value". AdjustDBNullInbound turns
 * that marker back into DBNull.Value on returned output parameters. DataSet replies are read with
 * XmlSerializer through a reader that refuses DTDs, while output parameters and the return value
 * are parsed as JSON with Newtonsoft.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using System.Net.Http;

using Newtonsoft.Json;

using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Shared.RemoteDataAccess.DTOs;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;


namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    /// <summary>
    /// Static entry points for the remote data-access service. Every call posts a
    /// RemoteDataAccessDTO to "api/RemoteDataAccess/&lt;operation&gt;" and converts the reply into
    /// a DataSet, a parameter collection or a plain object. Any failure is rethrown as a
    /// TortaraException that carries the method name and the original exception as its inner
    /// exception.
    /// </summary>
    public static class RemoteDataAccessServiceWrapper
    {
        #region Private De-serializer

        /// <summary>
        /// This function de-serializes an XML string into an object of type T
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objectData"></param>
        /// <returns></returns>
        private static T XmlDeserializeFromString<T>(string objectData)
        {
            // DBNull is registered as an extra known type so that an object-typed member holding
            // DBNull can be read back. The serializer is built anew on every call rather than
            // taken from the shared field below.
            XmlSerializer serializer = new XmlSerializer(typeof(T), new Type[] { typeof(DBNull) });

            T result;
            // There is no try block here, so a null objectData makes the StringReader constructor
            // throw ArgumentNullException straight to the caller, not wrapped in a
            // TortaraException.
            using (TextReader reader = new StringReader(objectData))
            {
                // Malformed or mismatched XML makes XmlSerializer throw InvalidOperationException,
                // with the underlying parse error as its inner exception. The reader is disposed
                // before the result is returned.
                result = (T)serializer.Deserialize(reader);
            }
            return result;
        }

        #endregion

        #region Serializer

        /// <summary>
        /// This function serializes the type to an XML string
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dto"></param>
        /// <returns></returns>
        private static string XMLSerializeFromType<T>(T dto)
        {
            try
            {
                // Because StringWriter reports UTF-16 as its encoding, the XML declaration in the
                // returned text names utf-16, whatever encoding the string is later sent in.
                StringWriter writer = new StringWriter();
                // SQLParameters and DBNull are declared as extra types so that object-typed
                // members holding them can be written. Without them, XmlSerializer throws
                // InvalidOperationException because it does not expect the type.
                XmlSerializer serializer = new XmlSerializer(typeof(T), new Type[] { typeof(SQLParameters), typeof(DBNull) });
                serializer.Serialize(writer, dto);
                // The returned string is the whole XML document, declaration included, built from
                // everything the serializer wrote into the writer.
                return writer.ToString();
            }
            catch (Exception exception)
            {
                // Serialization errors are wrapped so that callers only ever catch
                // TortaraException from this class.
                throw new TortaraException(string.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }
        #endregion

        /// <summary>
        /// Passed as the source-class argument of every TortaraException raised in this class,
        /// together with the name of the current method.
        /// </summary>
        private static string CLASS_NAME = "RemoteDataAccessServiceWrapper";

        /// <summary>
        /// Forms the controller segment of every route: "api/" + "RemoteDataAccess" + "/GetData"
        /// gives "api/RemoteDataAccess/GetData", resolved against the base URL the client is built
        /// with.
        /// </summary>
        private static string serviceName = "RemoteDataAccess";

        /// <summary>
        /// Shared DataSet reader with DBNull registered as an extra type. Built once and reused.
        /// </summary>
        private static readonly XmlSerializer dataSetDBNullSerializer = new XmlSerializer(typeof(DataSet), new Type[] { typeof(DBNull) });

        #region GetData

        /// <summary>
        /// This function invokes the GetData function in the service 
        /// and returns the DataSet fetched from it.
        /// </summary>
        /// <param name="storedProcedure"></param>
        /// <param name="retrieveSchema"></param>
        /// <returns></returns>
        public static async Task<DataSet> GetData(string storedProcedure, bool retrieveSchema)
        {
            try
            {
                // This overload sends no parameter values. The DTO carries only the procedure name
                // and the schema flag, so ParameterValues and ArraySQLParameters keep their
                // defaults.
                string url = "api/" + serviceName + "/GetData";
                // A new client is requested on every call for the singleton's BaseURL. Anything
                // thrown while getting the client or the URL is inside the try and comes out as a
                // TortaraException.
                HttpClient client = HttpClientHelper.GetHttpClientXml(MasterAuthTokenSingleton.Instance.BaseURL);
                RemoteDataAccessDTO remoteDataAccessDTO = new RemoteDataAccessDTO()
                    {
                        StoredProcedure = storedProcedure,
                        RetrieveSchema = retrieveSchema,
                    };

                // The response body is read whatever the HTTP status. An error body that is not a
                // serialized DataSet fails deserialization and is rethrown as a TortaraException.
                using (HttpResponseMessage httpResponse = await client.PostAsXmlAsync(url, remoteDataAccessDTO))
                {
                    // The whole reply body is exposed as a stream. Its disposal is tied to the
                    // using blocks, so it is closed right after deserialization.
                    using (Stream stream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        // Plain DataSet serializer without the DBNull extra type, built per call.
                        // The overloads that take params object[] use the shared
                        // dataSetDBNullSerializer instead.
                        XmlSerializer ser = new XmlSerializer(typeof(DataSet));
                        using (var reader = new StreamReader(stream))
                        {
                            // With DtdProcessing.Prohibit, a reply containing a DOCTYPE raises
                            // XmlException instead of being processed, and the catch below wraps
                            // that exception.
                            using (var xmlReader = new XmlTextReader(reader) { DtdProcessing = DtdProcessing.Prohibit })
                            {
                                // Returning from inside the nested usings disposes xmlReader,
                                // reader, stream and response in reverse order. Deserialize reads
                                // synchronously to the end, so the DataSet is complete before any
                                // of them closes.
                                return (DataSet)ser.Deserialize(xmlReader);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Covers transport errors such as HttpRequestException, timeouts surfacing as
                // TaskCanceledException, and deserialization failures alike. The original
                // exception is kept as the inner exception.
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }

        /// <summary>
        /// This function invokes the GetData function in the service 
        /// and returns the DataSet fetched from it.
        /// </summary>
        /// <param name="storedProcedure"></param>
        /// <param name="retrieveSchema"></param>
        /// <param name="parameterValues"></param>
        /// <returns></returns>Dataset
        public static async Task<DataSet> GetDataFormatGuidColumns(string storedProcedure, bool retrieveSchema, params object[] parameterValues)
        {
            try
            {
                // Same request shape as the params overload of GetData. Only the route,
                // "api/RemoteDataAccess/GetDataFormatGuidColumns", differs in this code.
                string url = "api/" + serviceName + "/GetDataFormatGuidColumns";
                HttpClient client = HttpClientHelper.GetHttpClientXml(MasterAuthTokenSingleton.Instance.BaseURL);
                // Rewrites the array in place before the DTO takes a reference to it. For example
                // {42, DBNull.Value} becomes {42, "System.DBNull.Value"}, and a caller who passed
                // an explicit array sees that change afterwards.
                AdjustDBNull(parameterValues);
                RemoteDataAccessDTO remoteDataAccessDTO = new RemoteDataAccessDTO()
                    {
                        StoredProcedure = storedProcedure,
                        RetrieveSchema = retrieveSchema,
                        ParameterValues = parameterValues
                    };

                System.Type tipo = remoteDataAccessDTO.GetType();
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(tipo);

                using (StringWriter writer = new StringWriter())
                {
                    serializer.Serialize(writer, remoteDataAccessDTO);
                    writer.ToString();
                }

                // PostAsXmlAsync serializes the DTO into the request body, including the marker
                // strings written by AdjustDBNull.
                using (HttpResponseMessage httpResponse = await client.PostAsXmlAsync(url, remoteDataAccessDTO))
                {
                    using (Stream stream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        // Reuses the cached serializer that knows DBNull, so no XmlSerializer is
                        // constructed per call on this path.
                        XmlSerializer ser = dataSetDBNullSerializer;
                        using (var reader = new StreamReader(stream))
                        {
                            using (var xmlReader = new XmlTextReader(reader) { DtdProcessing = DtdProcessing.Prohibit })
                            {
                                return (DataSet)ser.Deserialize(xmlReader);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }

        /// <summary>
        /// This function invokes the GetData function in the service 
        /// and returns the DataSet fetched from it.
        /// </summary>
        /// <param name="storedProcedure"></param>
        /// <param name="retrieveSchema"></param>
        /// <param name="parameterValues"></param>
        /// <returns></returns>Dataset
        public static async Task<DataSet> GetData(string storedProcedure, bool retrieveSchema, params object[] parameterValues)
        {
            try
            {
                // Posts to the same GetData route as the two-argument overload. A call such as
                // GetData("proc", true) with no extra arguments binds to that two-argument
                // overload, not to this params one, because C# prefers a candidate that needs no
                // params expansion.
                string url = "api/" + serviceName + "/GetData";
                HttpClient client = HttpClientHelper.GetHttpClientXml(MasterAuthTokenSingleton.Instance.BaseURL);
                // A null array, possible only when the caller passes null explicitly, is skipped
                // by the object[] overload. Calling with no extra values gives an empty array,
                // which is also left unchanged.
                AdjustDBNull(parameterValues);
                RemoteDataAccessDTO remoteDataAccessDTO = new RemoteDataAccessDTO()
                    {
                        StoredProcedure = storedProcedure,
                        RetrieveSchema = retrieveSchema,
                        ParameterValues = parameterValues
                    };

                System.Type tipo = remoteDataAccessDTO.GetType();
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(tipo);

                using (StringWriter writer = new StringWriter())
                {
                    serializer.Serialize(writer, remoteDataAccessDTO);
                    writer.ToString();
                }

                using (HttpResponseMessage httpResponse = await client.PostAsXmlAsync(url, remoteDataAccessDTO))
                {
                    using (Stream stream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        // Same shared DBNull-aware serializer as the other params overloads.
                        XmlSerializer ser = dataSetDBNullSerializer;
                        using (var reader = new StreamReader(stream))
                        {
                            using (var xmlReader = new XmlTextReader(reader) { DtdProcessing = DtdProcessing.Prohibit })
                            {
                                return (DataSet)ser.Deserialize(xmlReader);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }

        public static async Task<DataSet> GetDataJsonSerialize(string storedProcedure, bool retrieveSchema, params object[] parameterValues)
        {
            try
            {
                // Hits the same GetData route as the XML overloads, but both the request and the
                // reply are JSON.
                string url = "api/" + serviceName + "/GetData";
                // Asks for the JSON-configured client rather than the XML one used by the other
                // GetData overloads.
                HttpClient client = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // The marker string replaces DBNull.Value here too, so in the JSON body DBNull
                // travels as the text "System.DBNull.Value".
                AdjustDBNull(parameterValues);
                RemoteDataAccessDTO remoteDataAccessDTO = new RemoteDataAccessDTO()
                {
                    StoredProcedure = storedProcedure,
                    RetrieveSchema = retrieveSchema,
                    ParameterValues = parameterValues
                };

                // The body is built by JsonConvert.SerializeObject and sent as UTF-8
                // "application/json". The status code is not checked, so an error reply goes
                // straight to the JSON parser.
                using (HttpResponseMessage httpResponse = await client.PostAsync(url, new StringContent(JsonConvert.SerializeObject(remoteDataAccessDTO), Encoding.UTF8, "application/json")))
                {
                 
                    // Json.NET's DataSet conversion expects an object whose properties are table
                    // names holding arrays of row objects. Anything else throws, and the exception
                    // is wrapped below.
                    return JsonConvert.DeserializeObject<DataSet>(await httpResponse.Content.ReadAsStringAsync(),
                                                                  new JsonSerializerSettings()
                                                                        {
                                                                            NullValueHandling = NullValueHandling.Include
                                                                        });
                }

               
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }

        public static async Task<DataSet> GetDataWithTokenOverride(string storedProcedure, bool retrieveSchema, string overrideAuthToken, params object[] parameterValues)
        {
            try
            {
                string url = "api/" + serviceName + "/GetData";
                // overrideAuthToken is handed to the client helper in place of the default, while
                // the base URL still comes from the singleton.
                HttpClient client = HttpClientHelper.GetHttpClientXml(MasterAuthTokenSingleton.Instance.BaseURL, overrideAuthToken);
                AdjustDBNull(parameterValues);
                RemoteDataAccessDTO remoteDataAccessDTO = new RemoteDataAccessDTO()
                {
                    StoredProcedure = storedProcedure,
                    RetrieveSchema = retrieveSchema,
                    ParameterValues = parameterValues
                };

                System.Type tipo = remoteDataAccessDTO.GetType();
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(tipo);

                using (StringWriter writer = new StringWriter())
                {
                    serializer.Serialize(writer, remoteDataAccessDTO);
                    writer.ToString();
                }

                using (HttpResponseMessage httpResponse = await client.PostAsXmlAsync(url, remoteDataAccessDTO))
                {
                    using (Stream stream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        // Reads the reply with the same cached DBNull-aware serializer as the
                        // plain params overload.
                        XmlSerializer ser = dataSetDBNullSerializer;
                        using (var reader = new StreamReader(stream))
                        {
                            using (var xmlReader = new XmlTextReader(reader) { DtdProcessing = DtdProcessing.Prohibit })
                            {
                                return (DataSet)ser.Deserialize(xmlReader);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }


        /// <summary>
        /// This function invokes the GetData function in the service 
        /// and returns the DataSet fetched from it.
        /// </summary>
        /// <param name="storedProcedure"></param>
        /// <param name="retrieveSchema"></param>
        /// <param name="arrayParameters"></param>
        /// <returns></returns>Dataset
        public static async Task<DataSet> GetData(string storedProcedure, bool retrieveSchema, List<SQLParameters> arrayParameters)
        {
            try
            {
                string url = "api/" + serviceName + "/GetData";
                HttpClient client = HttpClientHelper.GetHttpClientXml(MasterAuthTokenSingleton.Instance.BaseURL);
                // Marks DBNull values on the caller's SQLParameters objects themselves. A null
                // list, or a null item, throws inside AdjustDBNull, so the outer catch wraps a
                // TortaraException inside another TortaraException.
                AdjustDBNull(arrayParameters);
                RemoteDataAccessDTO remoteDataAccessDTO = new RemoteDataAccessDTO()
                    {
                        StoredProcedure = storedProcedure,
                        RetrieveSchema = retrieveSchema,
                        ArraySQLParameters = arrayParameters
                    };

                using (HttpResponseMessage httpResponse = await client.PostAsXmlAsync(url, remoteDataAccessDTO))
                {
                    using (Stream stream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        // A plain DataSet serializer is built per call here, as in the other
                        // overloads that take a parameter list.
                        XmlSerializer ser = new XmlSerializer(typeof(DataSet));
                        using (var reader = new StreamReader(stream))
                        {
                            using (var xmlReader = new XmlTextReader(reader) { DtdProcessing = DtdProcessing.Prohibit })
                            {
                                return (DataSet)ser.Deserialize(xmlReader);
                            }
                        }

                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }

        /// <summary>
        /// Rewrites DBNull.Value parameter values to the string "System.DBNull.Value" on the
        /// caller's own SQLParameters objects. Every element must be a SQLParameters: any other
        /// element type throws InvalidCastException, and a null list throws, both wrapped in
        /// TortaraException.
        /// </summary>
        private static void AdjustDBNull(ArrayList arrayParameters)
        {
            try
            {
                // The typed foreach variable casts each ArrayList element to SQLParameters, so the
                // first element of any other type throws InvalidCastException.
                foreach (SQLParameters item in arrayParameters)
                {
                    // The == is a reference comparison on object. DBNull.Value is a singleton, so
                    // only real DBNull values match, and a null paramValue is left as null.
                    if (item.paramValue == DBNull.Value)
                    {
                        item.paramValue = "System.DBNull.Value";
                    }
                }
            }
            catch (Exception exception)
            {
                // Wrapping here means an invalid list raises a TortaraException naming this
                // helper, which the calling method then wraps again.
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }

        /// <summary>
        /// Replaces every DBNull.Value element of the array with the marker "System.DBNull.Value",
        /// writing into the same array. A null array is skipped and an empty array is left as it
        /// is.
        /// </summary>
        private static void AdjustDBNull(object[] objParameters)
        {
            try
            {
                // The null check lets the params overloads accept an explicit null without
                // throwing, unlike the list overloads, which throw on null.
                if (objParameters != null)
                {
                    for (int intVar = 0; intVar < objParameters.Length; intVar++)
                    {
                        // Reference comparison against the DBNull singleton. For {DBNull.Value,
                        // null, "x"}, only index 0 changes, and the null stays null.
                        if (objParameters[intVar] == DBNull.Value)
                        {
                            objParameters[intVar] = "System.DBNull.Value";
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }
        /// <summary>
        /// Same rewrite as the ArrayList overload but on a typed list, so no cast is involved. A
        /// null list or a null item throws NullReferenceException, which is wrapped.
        /// </summary>
        private static void AdjustDBNull(List<SQLParameters> arrayParameters)
        {
            try
            {
                foreach (SQLParameters item in arrayParameters)
                {
                    if (item.paramValue == DBNull.Value)
                    {
                        item.paramValue = "System.DBNull.Value";
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }

        /// <summary>
        /// This function invokes the GetData function in the service 
        /// and returns the DataSet fetched from it.
        /// </summary>
        /// <param name="storedProcedure"></param>
        /// <param name="retrieveSchema"></param>
        /// <param name="arrayParameters"></param>
        /// <returns></returns>Dataset
        public static async Task<DataSet> GetData(string storedProcedure, bool retrieveSchema, ArrayList arrayParameters)
        {
            try
            {
                string url = "api/" + serviceName + "/GetData";
                HttpClient client = HttpClientHelper.GetHttpClientXml(MasterAuthTokenSingleton.Instance.BaseURL);

                // The DTO needs a typed List<SQLParameters>, so the ArrayList items are copied
                // into a new list after the DBNull rewrite.
                List<SQLParameters> lstSQLParameters = new List<SQLParameters>();

                // Runs before the copy, so the copied references already carry the marker. The
                // items are the same objects as the caller's, not clones.
                AdjustDBNull(arrayParameters);

                // A non-SQLParameters element would already have thrown inside AdjustDBNull, so
                // this cast only meets items of the right type.
                foreach (SQLParameters item in arrayParameters)
                {
                    lstSQLParameters.Add(item);
                }

                // ArraySQLParameters gets the new list while its items stay shared with the
                // caller's ArrayList.
                RemoteDataAccessDTO remoteDataAccessDTO = new RemoteDataAccessDTO()
                    {
                        StoredProcedure = storedProcedure,
                        RetrieveSchema = retrieveSchema,
                        ArraySQLParameters = lstSQLParameters
                    };

                using (HttpResponseMessage httpResponse = await client.PostAsXmlAsync(url, remoteDataAccessDTO))
                {
                    using (Stream stream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(DataSet));
                        using (var reader = new StreamReader(stream))
                        {
                            using (var xmlReader = new XmlTextReader(reader) { DtdProcessing = DtdProcessing.Prohibit })
                            {
                                return (DataSet)ser.Deserialize(xmlReader);
                            }
                        }

                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }

        #endregion

        #region GetOutputParameterValues

        /// <summary>
        /// This function invokes the GetOutputParameterValues function in the service 
        /// and returns the SQLParameterCollection.
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="parameterValues"></param>
        /// <returns></returns>NetSqlParameterCollection
        public static async Task<NetSqlParameterCollection> GetOutputParameterValues(string storedProcName, params object[] parameterValues)
        {
            try
            {
                // Output parameters come from their own route; no schema flag is set on this DTO.
                string url = "api/" + serviceName + "/GetOutputParameterValues";
                // The client is the JSON one, but the request body is still written by
                // PostAsXmlAsync below; only the reply is parsed as JSON.
                HttpClient client = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                AdjustDBNull(parameterValues);

                // Only the procedure name and the raw values are filled in, so RetrieveSchema
                // keeps its default.
                RemoteDataAccessDTO remoteDataAccessDTO = new RemoteDataAccessDTO()
                    {
                        StoredProcedure = storedProcName,
                        ParameterValues = parameterValues
                    };

                using (HttpResponseMessage httpResponse = await client.PostAsXmlAsync(url, remoteDataAccessDTO))
                {
                    // The reply is parsed as a JSON array of NetSqlParameter without checking the
                    // status. A non-JSON error body makes Json.NET throw, and that exception is
                    // wrapped below.
                    List<NetSqlParameter> outParams = JsonConvert.DeserializeObject<List<NetSqlParameter>>(await httpResponse.Content.ReadAsStringAsync());
                    // Turns returned marker strings back into DBNull.Value before the items are
                    // collected. A null outParams, from a body that is the JSON literal null,
                    // already throws inside this call.
                    AdjustDBNullInbound(outParams);

                    // Items are added in reply order, and the same NetSqlParameter objects end up
                    // in the returned collection.
                    NetSqlParameterCollection nspc = new NetSqlParameterCollection();
                    // If the response body is the JSON literal null, outParams is null, this loop
                    // throws, and the error surfaces as a TortaraException.
                    foreach (var item in outParams)
                    {
                        nspc.Add(item);
                    }
                    // An empty JSON array "[]" gives an empty collection rather than an error.
                    return nspc;
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }

        /// <summary>
        /// This function invokes the GetOutputParameterValues function in the service 
        /// and returns the SQLParameterCollection.
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="overrideAuthToken"></param>
        /// <param name="parameterValues"></param>
        /// <returns></returns>NetSqlParameterCollection
        public static async Task<NetSqlParameterCollection> GetOutputParameterValuesWithTokenOverride(string storedProcName, string overrideAuthToken, params object[] parameterValues)
        {
            try
            {
                string url = "api/" + serviceName + "/GetOutputParameterValues";
                // Same as GetOutputParameterValues, but the supplied token goes to the JSON client
                // helper instead of the default.
                HttpClient client = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL, overrideAuthToken);

                AdjustDBNull(parameterValues);

                RemoteDataAccessDTO remoteDataAccessDTO = new RemoteDataAccessDTO()
                {
                    StoredProcedure = storedProcName,
                    ParameterValues = parameterValues
                };

                using (HttpResponseMessage httpResponse = await client.PostAsXmlAsync(url, remoteDataAccessDTO))
                {
                    // As in the overload above, the reply body is parsed as a JSON list whatever
                    // the HTTP status.
                    List<NetSqlParameter> outParams = JsonConvert.DeserializeObject<List<NetSqlParameter>>(await httpResponse.Content.ReadAsStringAsync());
                    // Restores DBNull.Value for every returned value that reads
                    // "system.dbnull.value", ignoring letter case, before the collection is built.
                    AdjustDBNullInbound(outParams);

                    NetSqlParameterCollection nspc = new NetSqlParameterCollection();
                    // A null outParams throws inside AdjustDBNullInbound before this loop runs,
                    // and the exception is then wrapped below.
                    foreach (var item in outParams)
                    {
                        nspc.Add(item);
                    }
                    return nspc;
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }

        /// <summary>
        /// Reverses the outbound marker on returned parameters: every Value whose text,
        /// lower-cased, equals "system.dbnull.value" is replaced by DBNull.Value in place on the
        /// list's items.
        /// </summary>
        private static void AdjustDBNullInbound(List<NetSqlParameter> results)
        {
            try
            {
                foreach (var item in results)
                {
                    // ToString runs on any value type, so a numeric 0 becomes "0" and is kept.
                    // Only the marker text matches, for example "System.DBNull.Value" or
                    // "SYSTEM.DBNULL.VALUE", and null values are skipped.
                    if (item.Value != null && item.Value.ToString().ToLower() == "system.dbnull.value")
                    {
                        item.Value = DBNull.Value;
                    }
                }
            }
            catch (Exception)
            {

                // The exception is rethrown unchanged with its stack intact. The public caller's
                // catch is what wraps it in a TortaraException.
                throw;
            }
        }

        /// <summary>
        /// This function invokes the GetOutputParameterValues function in the service 
        /// and returns the SQLParameterCollection.
        /// </summary>
        /// <param name="timeoutOverride"></param>
        /// <param name="storedProcName"></param>
        /// <param name="parameterValues"></param>
        /// <returns></returns>NetSqlParameterCollection
        public static async Task<NetSqlParameterCollection> GetOutputParameterValues(int timeoutOverride, string storedProcName, params Microsoft.Data.SqlClient.SqlParameter[] parameterValues)
        {
            try
            {
                string url = "api/" + serviceName + "/GetOutputParameterValues";
                HttpClient client = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                object[] objParams = parameterValues;
                AdjustDBNull(objParams);

                // This overload fills SqlParameters and TimeoutOverride instead of
                // ParameterValues, so the server receives typed parameters along with a per-call
                // timeout value.
                RemoteDataAccessDTO remoteDataAccessDTO = new RemoteDataAccessDTO()
                    {
                        StoredProcedure = storedProcName,
                        TimeoutOverride = timeoutOverride
                        ,
                        SqlParameters = parameterValues
                    };

                using (HttpResponseMessage httpResponse = await client.PostAsXmlAsync(url, remoteDataAccessDTO))
                {
                    // Here the items are added as deserialized. No AdjustDBNullInbound call is
                    // made, so a returned marker string stays a string in the collection.
                    List<NetSqlParameter> outParams = JsonConvert.DeserializeObject<List<NetSqlParameter>>(await httpResponse.Content.ReadAsStringAsync());

                    NetSqlParameterCollection nspc = new NetSqlParameterCollection();
                    foreach (var item in outParams)
                    {
                        nspc.Add(item);
                    }

                    // As in the other overloads, an empty array reply gives an empty collection.
                    return nspc;
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }

        #endregion

        #region SaveData

        /// <summary>
        /// This function invokes the SaveData function in the service 
        /// and returns the DataSet fetched from it.
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="dataSet"></param>
        /// <returns></returns>Dataset
        public static async Task<DataSet> SaveData(string storedProcName, DataSet dataSet)
        {
            try
            {
                // SaveData sends a whole DataSet; the server's reply is read back as a DataSet
                // through the same XML path as GetData.
                string url = "api/" + serviceName + "/SaveData";
                HttpClient client = HttpClientHelper.GetHttpClientXml(MasterAuthTokenSingleton.Instance.BaseURL);

                // Only the procedure and the DataSet are sent, with no parameter list, so no
                // DBNull rewrite is needed or done.
                RemoteDataAccessDTO remoteDataAccessDTO = new RemoteDataAccessDTO()
                    {
                        StoredProcedure = storedProcName,
                        DataSet = dataSet
                    };

                // The DataSet travels inside the DTO's XML body. A null dataSet is simply passed
                // along as null.
                using (HttpResponseMessage httpResponse = await client.PostAsXmlAsync(url, remoteDataAccessDTO))
                {
                    using (Stream stream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        // Plain serializer built per call, as in the other DataSet-returning
                        // writes.
                        XmlSerializer ser = new XmlSerializer(typeof(DataSet));
                        using (var reader = new StreamReader(stream))
                        {
                            using (var xmlReader = new XmlTextReader(reader) { DtdProcessing = DtdProcessing.Prohibit })
                            {
                                return (DataSet)ser.Deserialize(xmlReader);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }

        /// <summary>
        /// This function invokes the SaveData function in the service 
        /// and returns the DataSet fetched from it.
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="dataSet"></param>
        /// <param name="arrayParameters"></param>
        /// <returns></returns>Dataset
        public static async Task<DataSet> SaveData(string storedProcName, DataSet dataSet, List<SQLParameters> arrayParameters)
        {
            try
            {
                string url = "api/" + serviceName + "/SaveData";
                HttpClient client = HttpClientHelper.GetHttpClientXml(MasterAuthTokenSingleton.Instance.BaseURL);

                // The caller's SQLParameters are rewritten before sending, so after the call any
                // DBNull they held reads as the marker string.
                AdjustDBNull(arrayParameters);
                RemoteDataAccessDTO remoteDataAccessDTO = new RemoteDataAccessDTO()
                    {
                        StoredProcedure = storedProcName,
                        DataSet = dataSet,
                        ArraySQLParameters = arrayParameters
                    };

                using (HttpResponseMessage httpResponse = await client.PostAsXmlAsync(url, remoteDataAccessDTO))
                {
                    using (Stream stream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(DataSet));
                        using (var reader = new StreamReader(stream))
                        {
                            using (var xmlReader = new XmlTextReader(reader) { DtdProcessing = DtdProcessing.Prohibit })
                            {
                                return (DataSet)ser.Deserialize(xmlReader);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }

        #endregion

        #region InsertData

        /// <summary>
        /// This function invokes the InsertData function in the service 
        /// and returns the DataSet fetched from it.
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="dataSet"></param>
        /// <returns></returns>Dataset
        public static async Task<DataSet> InsertData(string storedProcName, DataSet dataSet)
        {
            try
            {
                // Same pattern as SaveData, but posting to the InsertData route.
                string url = "api/" + serviceName + "/InsertData";
                HttpClient client = HttpClientHelper.GetHttpClientXml(MasterAuthTokenSingleton.Instance.BaseURL);

                RemoteDataAccessDTO remoteDataAccessDTO = new RemoteDataAccessDTO()
                    {
                        StoredProcedure = storedProcName,
                        DataSet = dataSet
                    };

                // The reply is read as a serialized DataSet whatever the status. An error body
                // fails to deserialize and comes out as a TortaraException.
                using (HttpResponseMessage httpResponse = await client.PostAsXmlAsync(url, remoteDataAccessDTO))
                {
                    using (Stream stream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(DataSet));
                        using (var reader = new StreamReader(stream))
                        {
                            using (var xmlReader = new XmlTextReader(reader) { DtdProcessing = DtdProcessing.Prohibit })
                            {
                                return (DataSet)ser.Deserialize(xmlReader);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }

        /// <summary>
        /// This function invokes the InsertData function in the service 
        /// and returns the DataSet fetched from it.
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="dataSet"></param>
        /// <param name="arrayParameters"></param>
        /// <returns></returns>Dataset
        public static async Task<DataSet> InsertData(string storedProcName, DataSet dataSet, List<SQLParameters> arrayParameters)
        {
            try
            {
                string url = "api/" + serviceName + "/InsertData";
                HttpClient client = HttpClientHelper.GetHttpClientXml(MasterAuthTokenSingleton.Instance.BaseURL);
                // Rewrites DBNull on the caller's items. A null list throws here, before any
                // request is made.
                AdjustDBNull(arrayParameters);
                RemoteDataAccessDTO remoteDataAccessDTO = new RemoteDataAccessDTO()
                    {
                        StoredProcedure = storedProcName,
                        DataSet = dataSet,
                        ArraySQLParameters = arrayParameters
                    };

                using (HttpResponseMessage httpResponse = await client.PostAsXmlAsync(url, remoteDataAccessDTO))
                {
                    using (Stream stream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(DataSet));
                        using (var reader = new StreamReader(stream))
                        {
                            using (var xmlReader = new XmlTextReader(reader) { DtdProcessing = DtdProcessing.Prohibit })
                            {
                                return (DataSet)ser.Deserialize(xmlReader);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }

        /// <summary>
        /// This function invokes the InsertData function in the service 
        /// and returns the DataSet fetched from it.
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="dataSet"></param>
        /// <param name="arrayParameters"></param>
        /// <returns></returns>Dataset
        public static async Task<DataSet> InsertData(string storedProcName, DataSet dataSet, ArrayList arrayParameters)
        {
            try
            {
                string url = "api/" + serviceName + "/InsertData";
                HttpClient client = HttpClientHelper.GetHttpClientXml(MasterAuthTokenSingleton.Instance.BaseURL);
                // Runs before the copy, so the copied items already hold the marker. A null
                // ArrayList or a foreign element type stops the call here.
                AdjustDBNull(arrayParameters);
                // Typed copy built for the DTO. It holds the same SQLParameters objects as the
                // caller's ArrayList.
                List<SQLParameters> lstSQLParameters = new List<SQLParameters>();

                // Every element has already passed the cast inside AdjustDBNull, so this loop only
                // copies references.
                foreach (SQLParameters item in arrayParameters)
                {
                    lstSQLParameters.Add(item);
                }

                RemoteDataAccessDTO remoteDataAccessDTO = new RemoteDataAccessDTO()
                    {
                        StoredProcedure = storedProcName,
                        DataSet = dataSet,
                        ArraySQLParameters = lstSQLParameters
                    };

                using (HttpResponseMessage httpResponse = await client.PostAsXmlAsync(url, remoteDataAccessDTO))
                {
                    using (Stream stream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(DataSet));
                        using (var reader = new StreamReader(stream))
                        {
                            using (var xmlReader = new XmlTextReader(reader) { DtdProcessing = DtdProcessing.Prohibit })
                            {
                                return (DataSet)ser.Deserialize(xmlReader);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }

        #endregion

        #region UpdateData
        /// <summary>
        /// This function invokes the UpdateData function in the service 
        /// and returns the DataSet fetched from it.
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="dataSet"></param>
        /// <returns></returns>Dataset
        public static async Task<DataSet> UpdateData(string storedProcName, DataSet dataSet)
        {
            try
            {
                // UpdateData route with the DataSet alone; the reply is handled like the other
                // write calls.
                string url = "api/" + serviceName + "/UpdateData";
                HttpClient client = HttpClientHelper.GetHttpClientXml(MasterAuthTokenSingleton.Instance.BaseURL);

                RemoteDataAccessDTO remoteDataAccessDTO = new RemoteDataAccessDTO()
                    {
                        StoredProcedure = storedProcName,
                        DataSet = dataSet
                    };

                using (HttpResponseMessage httpResponse = await client.PostAsXmlAsync(url, remoteDataAccessDTO))
                {
                    using (Stream stream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(DataSet));
                        using (var reader = new StreamReader(stream))
                        {
                            using (var xmlReader = new XmlTextReader(reader) { DtdProcessing = DtdProcessing.Prohibit })
                            {
                                return (DataSet)ser.Deserialize(xmlReader);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }

        /// <summary>
        /// This function invokes the UpdateData function in the service 
        /// and returns the DataSet fetched from it.
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="dataSet"></param>
        /// <param name="arrayParameters"></param>
        /// <returns></returns>Dataset
        public static async Task<DataSet> UpdateData(string storedProcName, DataSet dataSet, List<SQLParameters> arrayParameters)
        {
            try
            {
                string url = "api/" + serviceName + "/UpdateData";
                HttpClient client = HttpClientHelper.GetHttpClientXml(MasterAuthTokenSingleton.Instance.BaseURL);

                // Marker rewrite on the caller's parameter objects before the DTO references the
                // list.
                AdjustDBNull(arrayParameters);
                RemoteDataAccessDTO remoteDataAccessDTO = new RemoteDataAccessDTO()
                    {
                        StoredProcedure = storedProcName,
                        DataSet = dataSet,
                        ArraySQLParameters = arrayParameters
                    };

                using (HttpResponseMessage httpResponse = await client.PostAsXmlAsync(url, remoteDataAccessDTO))
                {
                    using (Stream stream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(DataSet));
                        using (var reader = new StreamReader(stream))
                        {
                            using (var xmlReader = new XmlTextReader(reader) { DtdProcessing = DtdProcessing.Prohibit })
                            {
                                return (DataSet)ser.Deserialize(xmlReader);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }
        #endregion

        #region DeleteData

        /// <summary>
        /// This function invokes the DeleteData function in the service 
        /// and returns the DataSet fetched from it.
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="dataSet"></param>
        /// <returns></returns>Dataset
        public static async Task<DataSet> DeleteData(string storedProcName, DataSet dataSet)
        {
            try
            {
                // DeleteData route with the DataSet alone; the reply is read back as a DataSet.
                string url = "api/" + serviceName + "/DeleteData";
                HttpClient client = HttpClientHelper.GetHttpClientXml(MasterAuthTokenSingleton.Instance.BaseURL);

                RemoteDataAccessDTO remoteDataAccessDTO = new RemoteDataAccessDTO()
                    {
                        StoredProcedure = storedProcName,
                        DataSet = dataSet
                    };

                using (HttpResponseMessage httpResponse = await client.PostAsXmlAsync(url, remoteDataAccessDTO))
                {
                    using (Stream stream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(DataSet));
                        using (var reader = new StreamReader(stream))
                        {
                            using (var xmlReader = new XmlTextReader(reader) { DtdProcessing = DtdProcessing.Prohibit })
                            {
                                return (DataSet)ser.Deserialize(xmlReader);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }

        /// <summary>
        /// This function invokes the DeleteData function in the service 
        /// and returns the DataSet fetched from it.
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="dataSet"></param>
        /// <param name="arrayParameters"></param>
        /// <returns></returns>Dataset
        public static async Task<DataSet> DeleteData(string storedProcName, DataSet dataSet, List<SQLParameters> arrayParameters)
        {
            try
            {
                string url = "api/" + serviceName + "/DeleteData";
                HttpClient client = HttpClientHelper.GetHttpClientXml(MasterAuthTokenSingleton.Instance.BaseURL);

                // As in the other list overloads, a null list fails here and is wrapped twice,
                // once by AdjustDBNull and once by this method's catch.
                AdjustDBNull(arrayParameters);
                RemoteDataAccessDTO remoteDataAccessDTO = new RemoteDataAccessDTO()
                    {
                        StoredProcedure = storedProcName,
                        DataSet = dataSet,
                        ArraySQLParameters = arrayParameters
                    };

                using (HttpResponseMessage httpResponse = await client.PostAsXmlAsync(url, remoteDataAccessDTO))
                {
                    using (Stream stream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(DataSet));
                        using (var reader = new StreamReader(stream))
                        {
                            using (var xmlReader = new XmlTextReader(reader) { DtdProcessing = DtdProcessing.Prohibit })
                            {
                                return (DataSet)ser.Deserialize(xmlReader);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }

        #endregion

        #region GetReturnValue
        /// <summary>
        /// This function invokes the GetReturnValue function in the service 
        /// and returns the object fetched from it.
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="procedureParameters"></param>
        /// <returns></returns>object
        public static async Task<object> GetReturnValue(string storedProcName, List<SQLParameters> procedureParameters)
        {
            try
            {
                // The return value is fetched from its own route and comes back as JSON rather
                // than as a DataSet.
                string url = "api/" + serviceName + "/GetReturnValue";
                // JSON client; unlike the output-parameter calls, the request body is also JSON,
                // through the formatter below.
                HttpClient client = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // DBNull values in the caller's list become the marker string before
                // serialization.
                AdjustDBNull(procedureParameters);
                RemoteDataAccessDTO remoteDataAccessDTO = new RemoteDataAccessDTO()
                    {
                        StoredProcedure = storedProcName,
                        ArraySQLParameters = procedureParameters
                    };
                // The JSON formatter from the helper writes the DTO, so the body matches the JSON
                // client's settings.
                var formatter = HttpClientHelper.GetJsonMediaTypeFormatter();
                // PostAsync with an explicit formatter serializes the DTO as JSON instead of XML.
                using (HttpResponseMessage httpResponse = await client.PostAsync(url, remoteDataAccessDTO, formatter))
                {
                    // This is the only method that checks the status. Any non-2xx reply throws
                    // HttpRequestException before the body is read, and the exception is wrapped
                    // below.
                    httpResponse.EnsureSuccessStatusCode();
                    // Deserializing into object returns Json.NET primitives or tokens. For
                    // example, the body "42" gives a boxed long 42, "\"ok\"" gives a string, and
                    // an object or array body gives a JObject or JArray.
                    return JsonConvert.DeserializeObject<object>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exception);
            }
        }
        #endregion
    }
}
