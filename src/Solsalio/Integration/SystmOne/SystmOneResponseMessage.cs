/*
 * Turns a SystmOne client-integration reply into an object and then, on demand, into medication
 * items and demographic code items. FromXML(string) parses the text and passes the document to
 * FromXML(XDocument), which picks out the header values, the Response, Identity, Demographics and
 * Event elements, and the record state. GetMedicationItemList walks the stored Event elements and
 * resolves each event's user to a doctor ID through remote stored procedures, creating a doctor
 * record when no match is found. GetDemographicsItemList flattens Identity and Demographics into
 * named items. Every method with a try block passes failures on as TortaraException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Data.SqlClient;
using Solsalio.Integration.SystmOne.Enumerators;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Shared;

namespace Solsalio.Integration.SystmOne
{
	/// <summary>
	/// Holds one parsed reply: FromXML fills the properties and the Get methods read them, so those
	/// methods see only what was set before they are called.
	/// </summary>
	public class SystmOneResponseMessage : SystmOneBaseMessage
	{
		/// <summary>
		/// Names the class in every call-stack frame pushed and every TortaraException built here.
		/// </summary>
		private const string CLASS_NAME = "SystmOneResponseMessage";

		public string ResponseUID { get; set; }
		public string ErrorMessage { get; set; }
		public XElement Response { get; set; }
		public XElement Demographics { get; set; }
		public XElement Identity { get; set; }
		/// <summary>
		/// FromXML fills this with every Event element anywhere in the document, in document order.
		/// The list may be empty but is not null.
		/// </summary>
		public List<XElement> EventData { get; set; }
		public SystmOneResponseMessage()
		{
		}

		// Rebuilds the reply in the shape FromXML reads: the header values, then the Response
		// element as it was received (it holds the error message, identity, demographics and events).
		public override XDocument ToXML()
		{
			// LINQ to XML skips null content, so a null Response is simply left out. A Response
			// that still belongs to a parsed document is copied into the new tree, not moved.
			return new XDocument(new XElement("ClientIntegrationResponse",
				new XElement("DeviceID", DeviceID),
				new XElement("Function", Function),
				new XElement("FunctionVersion", FunctionVersion),
				new XElement("ResponseUID", ResponseUID),
				Response));
		}

		// Methods
		public List<SystmOneMedicationItem> GetMedicationItemList()
		{
			string METHOD_NAME = "GetMedicationItemList";
			try
			{
				if (EventData != null)
				{
					List<SystmOneMedicationItem> listMedication = new List<SystmOneMedicationItem>();
					foreach (XElement xe in EventData)
					{
						// Descendants matches Medication elements at any depth inside the event,
						// not only its direct children.
						List<XElement> medicationList = xe.Descendants().Where(e => e.Name == "Medication").ToList();
						string eventUID = "";
						string DoneBy = "";
						string UserName = "";
						// Stays -1 for every item of the event when the doctor lookup below is
						// skipped.
						int SolsalioID = -1;
						//get UserName and DoneBy-not contained within the Medication Element
						XAttribute xAtt = xe.Attributes().Where(a => a.Name == "DoneBy").SingleOrDefault();
						// An element cannot repeat an attribute name, so SingleOrDefault here
						// returns one attribute or null.
						if (xAtt != null)
							DoneBy = xAtt.Value.ToString();
						xAtt = xe.Attributes().Where(a => a.Name == "UserName").SingleOrDefault();
						if (xAtt != null)
							UserName = xAtt.Value.ToString();
						// The doctor lookup runs only when both attributes are non-empty.
						// Otherwise every item from this event carries SolsalioID -1.
						if (UserName.Length > 0 && DoneBy.Length > 0)
						{
							// The doctor name is DoneBy cut at its first "(", with trailing spaces
							// removed: "Dr Example (GP)" gives "Dr Example". Without a "(" the
							// whole value is used.
							string drName = (DoneBy.IndexOf("(") >= 0 ? DoneBy.Substring(0, DoneBy.IndexOf("(")) : DoneBy).TrimEnd();
							// Runs once for each qualifying event, with no caching, so several
							// events by the same user make several remote calls.
							SolsalioID = GetSolsalioIDfromS1UserName(UserName, drName);
						}
						//get UID key identifier
						xAtt = xe.Attributes().Where(a => a.Name == "EventUID").SingleOrDefault();
						if (xAtt != null)
							eventUID = xAtt.Value.ToString();
						foreach (XElement medication in medicationList)
						{
							// Every item takes DoneBy, UserName, SolsalioID and EventUID from its
							// enclosing event, since these are attributes of the event and not of
							// Medication.
							SystmOneMedicationItem smi = SystmOneMedicationItem.FromXML(medication, DoneBy, UserName, SolsalioID, eventUID);
							// Items whose ProductID is null or empty are dropped silently.
							if (smi.ProductID != null && smi.ProductID.Length > 0)
								listMedication.Add(smi);
						}
					}
					// An empty list here means there were no events or no medication with a
					// product ID. Null is returned only when EventData was never set.
					return listMedication;
				}
				else
					return null;
			}
			catch (TortaraException nex)
			{
				// TortaraException is rethrown with this frame pushed onto its call stack.
				// Every other exception is wrapped, so callers only ever see TortaraException.
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException exsql)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exsql);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		private int GetSolsalioIDfromS1UserName(string systmOneUserID, string drName)
		{
			string METHOD_NAME = "GetSolsalioIDfromS1UserName";
			try
			{
				// Blocks on the remote call through Task.Run(...).Result, so a failure arrives as
				// an AggregateException and the general catch wraps it. The first procedure
				// argument is null and the second is the user name.
				using (DataSet dsData = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_retrieve_rx_doctors_p", false, new object[] { null, systmOneUserID })).Result)
				{
					// Assumes the result has at least one table. Zero rows leads to creating a
					// doctor, one row returns its doctor_id, and more than one row is an error.
					if (dsData.Tables[0].Rows.Count > 0)
					{
						if (dsData.Tables[0].Rows.Count > 1)
							throw new Exception("More than one site doctor has the same SystmOne UserName." + Environment.NewLine + "This is an invalid condition and must be corrected.");
						return Convert.ToInt32(dsData.Tables[0].Rows[0]["doctor_id"]);
					}
					else//If no Solsalio doctor exists create one
					{
						ClinicDrInfo drInfo = new ClinicDrInfo();
						drInfo.bDefault = false;
						drInfo.iChangeCounter = 0;
						drInfo.iDrId = 0;
						drInfo.iModifiedBy = 3;
						drInfo.sAdditionalInfo = systmOneUserID;
						drInfo.sDrName = drName;

						// The values are given by position, in the order of the comments beside
						// them. The new doctor's ID is read back from the @doctor_id output
						// parameter and converted to int.
						return Convert.ToInt32(System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_save_rx_doctors_p",
					new object[]
					{
						-1,     //@doctor_id
						drName, //@doctor_name
						"",     //@address1
						"",     //@address2
						"",     //@address3
						"",     //@town
						"",     //@county
						"",     //@post_code
						systmOneUserID, //@telephone1 
						"N/A",	//@telephone2 
						null,   //@fax        
						0,      //@UserId
						null,	//@AdditionalInfo
						false,   //@is_private
						3,      //@requested_by
						true,   //@Active
						0,		//@ChangeCounter
						1	    //@bShared
					})).Result["@doctor_id"].Value);
					}
				}
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException exsql)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exsql);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Items come out in a fixed order: NHSNumber, FirstName, LastName, MiddleNames,
		/// DateOfBirth, Sex, HomeTelephone, MaritalStatus, Ethnicity, Address. MaritalStatus and
		/// Ethnicity are always added, empty when missing. The others are added only when their
		/// element exists.
		/// </summary>
		public List<SystmOneCodeItem> GetDemographicsItemList()
		{
			string METHOD_NAME = "GetDemographicsItemList";
			try
			{
				string FirstName = "";
				string LastName = "";
				string MiddleNames = "";
				DateTime DateOfBirth;
				string Sex = "";
				string HomeTelephone = "";
				string MaritalStatus = "";
				string Ethnicity = "";
				Address address = null;

				List<SystmOneCodeItem> collParams = new List<SystmOneCodeItem>();
				if (Identity != null)
				{
					// SingleOrDefault throws when the element occurs more than once, and the
					// failure is wrapped like any other.
					XElement xEl = Identity.Descendants().Where(e => e.Name == "NHSNumber").SingleOrDefault();
					if (xEl != null)
						collParams.Add(new SystmOneCodeItem("NHSNumber", xEl.Value, ""));
				}
				if (Demographics != null)
				{
					XElement xEl = Demographics.Descendants().Where(e => e.Name == "FirstName").SingleOrDefault();
					if (xEl != null)
					{
						FirstName = xEl.Value.ToString();
						collParams.Add(new SystmOneCodeItem("FirstName", FirstName, ""));
					}
					xEl = Demographics.Descendants().Where(e => e.Name == "Surname").SingleOrDefault();
					if (xEl != null)
					{
						LastName = xEl.Value.ToString();
						collParams.Add(new SystmOneCodeItem("LastName", LastName, ""));
					}
					xEl = Demographics.Descendants().Where(e => e.Name == "MiddleNames").SingleOrDefault();
					if (xEl != null)
					{
						MiddleNames = xEl.Value.ToString();
						// Only the initial is kept: "Anne Marie" becomes "A". An empty element
						// still yields an item with an empty value.
						if(xEl.Value.Length > 0)
							collParams.Add(new SystmOneCodeItem("MiddleNames", MiddleNames.Substring(0,1), ""));
						else
							collParams.Add(new SystmOneCodeItem("MiddleNames", "", ""));
					}
					xEl = Demographics.Descendants().Where(e => e.Name == "DateOfBirth").SingleOrDefault();
					if (xEl != null)
					{
						// Convert.ToDateTime parses with the current culture, so an ambiguous text
						// such as "01/02/2000" depends on that culture. Unparseable text throws
						// and is wrapped.
						DateOfBirth = Convert.ToDateTime(xEl.Value);
						collParams.Add(new SystmOneCodeItem("DateOfBirth", DateOfBirth, ""));
					}
					xEl = Demographics.Descendants().Where(e => e.Name == "Sex").SingleOrDefault();
					if (xEl != null)
					{
						Sex = xEl.Value.ToString();
						// Sex and HomeTelephone pass the same text as both value and term.
						collParams.Add(new SystmOneCodeItem("Sex", Sex, Sex));
					}
					xEl = Demographics.Descendants().Where(e => e.Name == "HomeTelephone").SingleOrDefault();
					if (xEl != null)
					{
						HomeTelephone = xEl.Value.ToString();
						collParams.Add(new SystmOneCodeItem("HomeTelephone", HomeTelephone, HomeTelephone));
					}

					XElement xElMaritalStatus = Demographics.Descendants().Where(e => e.Name == "MaritalStatus").SingleOrDefault();
					XElement xElEthnicity = Demographics.Descendants().Where(e => e.Name == "Ethnicity").SingleOrDefault();
					XElement xElAddress = Demographics.Descendants().Where(e => e.Name == "Address").SingleOrDefault();

					// The null-conditional call makes a missing MaritalStatus element take the
					// same path as a missing Code child: an empty item.
					XElement xEl1 = xElMaritalStatus?.Descendants().Where(e => e.Name == "Code").SingleOrDefault();
					if (xEl1 != null)
					{
						XAttribute xAttCode = xEl1.Attributes().Where(a => a.Name == "Code").SingleOrDefault();
						XAttribute xAttTerm = xEl1.Attributes().Where(a => a.Name == "Term").SingleOrDefault();
						if (xAttCode != null)
						{
							MaritalStatus = xAttCode.Value.ToString();
							// The code comes from the Code attribute of the Code child, and the
							// term from its Term attribute, or "" when that attribute is absent.
							collParams.Add(new SystmOneCodeItem("MaritalStatus", MaritalStatus, xAttTerm == null ? "" : xAttTerm.Value.ToString()));
						}
						else
						{
							MaritalStatus = "";
							collParams.Add(new SystmOneCodeItem("MaritalStatus", MaritalStatus, ""));
						}
					}
					else
					{
						MaritalStatus = "";
						collParams.Add(new SystmOneCodeItem("MaritalStatus", MaritalStatus, ""));
					}
					// Same steps as marital status: a missing element, Code child or Code
					// attribute gives an empty Ethnicity item.
					xEl1 = xElEthnicity?.Descendants().Where(e => e.Name == "Code").SingleOrDefault();
					if (xEl1 != null)
					{
						XAttribute xAttCode = xEl1.Attributes().Where(a => a.Name == "Code").SingleOrDefault();
						XAttribute xAttTerm = xEl1.Attributes().Where(a => a.Name == "Term").SingleOrDefault();
						if (xAttCode != null)
						{
							Ethnicity = xAttCode.Value.ToString();
							collParams.Add(new SystmOneCodeItem("Ethnicity", Ethnicity, xAttTerm == null ? "" : xAttTerm.Value.ToString()));
						}
						else
						{
							Ethnicity = "";
							collParams.Add(new SystmOneCodeItem("Ethnicity", Ethnicity, ""));
						}
					}
					else
					{
						Ethnicity = "";
						collParams.Add(new SystmOneCodeItem("Ethnicity", Ethnicity, ""));
					}
					XElement xElHN, xElRd, xElTown, xElCounty, xElPC;
					string strAddr1, strAddr2, strPostcode, strCity;
					// Any of these parts may be missing. A missing part, or a missing Address
					// element, contributes an empty string.
					xElHN = xElAddress?.Descendants().Where(a => a.Name == "HouseNumber").SingleOrDefault();
					xElRd = xElAddress?.Descendants().Where(a => a.Name == "Road").SingleOrDefault();
					xElTown = xElAddress?.Descendants().Where(a => a.Name == "Town").SingleOrDefault();
					xElCounty = xElAddress?.Descendants().Where(a => a.Name == "County").SingleOrDefault();
					xElPC = xElAddress?.Descendants().Where(a => a.Name == "Postcode").SingleOrDefault();
					// HouseNumber "12" and Road "High Street" give "12 High Street". With only
					// Road the result is " High Street", and with neither it is a single space.
					strAddr1 = (xElHN == null ? "" : xElHN.Value.ToString()) + " " + (xElRd == null ? "" : xElRd.Value.ToString());
					// County goes into State and Town into City.
					strAddr2 = (xElCounty == null ? "" : xElCounty.Value.ToString());
					strPostcode = (xElPC == null ? "" : xElPC.Value.ToString());
					strCity = (xElTown == null ? "" : xElTown.Value.ToString());
					address = new Address()
					{
						Address_string1 = strAddr1
						,Address_type_id = 2
						,Code_Table_Type = 49
						,State = strAddr2
						,Zip = strPostcode
						,City = strCity
					};
					// The address, when the message has one, is added last, after the coded items.
					if (xElAddress != null)
						collParams.Add(new SystmOneCodeItem("Address", address, ""));
					return collParams;
				}
				// Reached when Demographics is null, so an NHSNumber found in Identity is
				// discarded as well.
				return null;
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException exsql)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exsql);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		// Statics
		public static SystmOneResponseMessage FromXML(XDocument doc)
		{
			string METHOD_NAME = "FromXML";
			try
			{
				// Single throws when there is no Response element or more than one. The failure is
				// reported as a wrapped TortaraException.
				XElement xResponse = doc.Descendants().Where(e => e.Name == "Response").Single();
				// ErrorMessage is looked for only inside Response, while RecordState is looked for
				// anywhere in the document.
				XElement xErrorMessage = xResponse.Descendants().Where(re => re.Name == "ErrorMessage").SingleOrDefault();
				XElement xRecordState = doc.Descendants().Where(e => e.Name == "RecordState").SingleOrDefault();
				string errorMessage = "";
				SystmOneRecordState rs;
				if (xErrorMessage != null)
					errorMessage = xErrorMessage.Value;
				if (xRecordState == null)
					rs = SystmOneRecordState.Unknown;
				else
				{
					// Matching ignores case: "OPEN" and "Closed" are recognised. Any other text,
					// including empty, gives Unknown.
					switch (xRecordState.Value.ToLower())
					{
						case "open":
							rs = SystmOneRecordState.Open;
							break;
						case "closed":
							rs = SystmOneRecordState.Closed;
							break;
						default:
							rs = SystmOneRecordState.Unknown;
							break;
					}
				}
				// DeviceID, Function, FunctionVersion and ResponseUID must each occur exactly
				// once, or Single throws. Identity and Demographics may be absent but throw if
				// they occur twice.
				return new SystmOneResponseMessage()
				{
					DeviceID = doc.Descendants().Where(e => e.Name == "DeviceID").Single().Value.ToString(),
					Function = doc.Descendants().Where(e => e.Name == "Function").Single().Value.ToString(),
					FunctionVersion = doc.Descendants().Where(e => e.Name == "FunctionVersion").Single().Value.ToString(),
					Response = xResponse,
					Identity = doc.Descendants().Where(e => e.Name == "Identity").SingleOrDefault(),
					ResponseUID = doc.Descendants().Where(e => e.Name == "ResponseUID").Single().Value.ToString(),
					ErrorMessage = errorMessage,
					Demographics = doc.Descendants().Where(e => e.Name == "Demographics").SingleOrDefault(),
					EventData = doc.Descendants().Where(e => e.Name == "Event").ToList(),
					RecordState = rs
				};
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException exsql)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exsql);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		public static SystmOneResponseMessage FromXML(String doc)
		{
			string METHOD_NAME = "FromXML";
			try
			{
				// Malformed or null text throws here, and the catch below wraps that failure.
				XDocument xDoc = XDocument.Parse(doc);

				// A TortaraException from the other overload gets a second "FromXML" frame pushed
				// on its way out.
				return SystmOneResponseMessage.FromXML(xDoc);
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException exsql)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exsql);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
	}
}
