/*
 * Wraps the signature stored procedures in static calls that each block on the remote data wrapper
 * and read either a result set or named output parameters. The lookups return a signature type id,
 * falling back to 1 when no row exists, or report whether an object has any signature rows.
 * SignObject is the main write path: from the signature type it decides whether to fetch a
 * signature on file or to save a captured image first, and then it records the signature through
 * Sign. The voiding methods mark signatures void, and VoidSignatures can then call
 * GenerateSignatures for the same object. Every failure reaches the caller as a TortaraException.
 */
namespace Tortara.Framework.Common
{
    using System;
    using Microsoft.Win32;
    using System.Data;
    using Microsoft.Data.SqlClient;
    using Tortara.Framework.WebAPI.Client.ServiceWrappers;
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.Cryptography;
    using Tortara.Framework.Remote.Interface;
    using Tortara.Framework.Remote.Client;
    using Tortara.Framework.Remote.Shared;
    using System.Drawing;
    using Tortara.Framework.Remote.Shared.Enumerators;
    using Tortara.Framework.WebAPI.Client;
    using System.Threading.Tasks;

    /// <summary>
    /// Every call blocks on the remote data wrapper through Task.Run(...).Result. The async work
    /// runs on the thread pool, so waiting does not deadlock on a captured synchronization context.
    /// A failure inside the task surfaces as AggregateException. It therefore lands in the general
    /// catch and is wrapped, not passed through as TortaraException or SqlException.
    /// </summary>
    public static class DigitalSigning
    {

        public const string CLASS_NAME = "DigitalSigning";

        //******************************************************************************
        //This procedure retrieves the signature type to be used for the
        //current signable object.  If there is no entry for the current
        //object, it will return 1 which indicated no signature is required.
        //******************************************************************************
        public static int GetSignatureTypeToUse(string server,
                                                int signatureObjectDetailID)
        {
            string METHOD_NAME = "GetSignatureTypeToUse";

            try
            {
                // The detail id is the only value sent to the procedure; the server argument is
                // not passed on.
                DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_signature_object_details_retrieve_p",
                                                                                              false, signatureObjectDetailID)).Result;

                // Only the first row is read. An empty DataSet makes Tables[0] throw, and a DBNull
                // signature_type_id makes Convert.ToInt32 throw; both come back wrapped. For
                // example, a row with type 3 gives 3, and no rows give 1.
                if (ds.Tables[0].Rows.Count > 0)
                    return Convert.ToInt32(ds.Tables[0].Rows[0]["signature_type_id"]);
                else
                    return 1;
            }
            catch (TortaraException netKnownErr)
            {
                // A TortaraException keeps its identity and gains this frame on its call stack.
                // Any other exception becomes a new TortaraException with this class and method
                // as origin.
                netKnownErr.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netKnownErr;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlErr);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }



        //******************************************************************************
        //This procedure retrieves the signature type that was used to sign
        //the current signable object.  If there is no entry for the current
        //object, it will return 1 which indicates no signature is required.
        //******************************************************************************
        public static int GetSignedSignatureTypeUsed(string server,
                                                    int signedObjectID)
        {
            string METHOD_NAME = "GetSignedSignatureTypeUsed";

            try
            {
                DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_signature_signed_object_info_retrieve_p",
                                                                                              false, signedObjectID)).Result;

                // Reads the same signature_type_id column as GetSignatureTypeToUse, but from the
                // signed-object lookup keyed by signedObjectID; the fallback of 1 applies when
                // that lookup returns no rows.
                if (ds.Tables[0].Rows.Count > 0)
                    return Convert.ToInt32(ds.Tables[0].Rows[0]["signature_type_id"]);
                else
                    return 1;

            }
            catch (TortaraException netKnownErr)
            {
                netKnownErr.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netKnownErr;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlErr);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        //******************************************************************************
        //This procedure retrieves the digital signature information for the current
        //object and returns TRUE when any signature exists
        //******************************************************************************
        public static bool IsObjectSigned(string server,
                                         int signedObjectTypeID,
                                         int objectID)
        {
            string METHOD_NAME = "IsObjectSigned";

            try
            {
                // The object counts as signed when the query returns any row. Any failure in the
                // call is rethrown wrapped, not returned as false.
                DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_digital_signing_get_item_signatures_p",
                                                                                false, signedObjectTypeID, objectID)).Result;
                // The table count is checked first, so a result with no tables yields false here
                // instead of throwing.
                return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
            }
            catch (TortaraException netKnownErr)
            {
                netKnownErr.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netKnownErr;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlErr);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }



        //******************************************************************************
        //This procedure digitally signs the object in the database and returns
        //object id of signed object
        //******************************************************************************
        public static int DigitallySignObject(string server,
                                            int signatureObjectDetailID,
                                            int signedObjectKeyID,
                                            int signatureTypeID,
                                            int signeeTypeID,
                                            int signedByID,
                                            DateTime dueDate,
                                            int signatureImageID)
        {
            // Unlike SignObject, this passes every argument, including the due date and image id,
            // straight to one procedure, and it returns the new id instead of a status code.
            string METHOD_NAME = "DigitallySignObject";

            try
            {
                // The new id is read from the output entry named @signed_object_id; a value that
                // Convert.ToInt32 cannot turn into an int, such as DBNull, throws and is wrapped.
                return Convert.ToInt32(Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_signature_save_object_signature_p",
                                                                                signatureObjectDetailID,
                                           signedObjectKeyID,
                                           signatureTypeID,
                                           signeeTypeID,
                                           signedByID,
                                           dueDate,
                                           signatureImageID, null)).Result["@signed_object_id"].Value);

            }
            catch (TortaraException netKnownErr)
            {
                netKnownErr.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netKnownErr;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlErr);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        //******************************************************************************
        //Pops signature from employee's signature on file if available, otherwise
        // returns 0
        //******************************************************************************
        public static int GetEmployeePreCapturedSignatureID(string server, int userID)
        {
            int sigIdValue;
            string METHOD_NAME = "GetEmployeePreCapturedSignatureID";

            try
            {
                sigIdValue = 0;

                // sigIdValue is still 0 when the lambda runs, so the procedure receives 0 as its
                // second argument; the id it finds is read back from the @imageID output entry.
                var output = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_signature_get_employee_signature_on_file_id_p",
                                                                                    userID, sigIdValue)).Result;

                // SignObject treats a result of 0 or less as meaning no signature is on file.
                sigIdValue = Convert.ToInt32(output["@imageID"].Value);

                return sigIdValue;
            }
            catch (TortaraException netKnownErr)
            {
                netKnownErr.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netKnownErr;

            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlErr);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        //******************************************************************************
        //This procedure leaves the signing rules unchanged and returns TRUE
        //******************************************************************************
        public static bool LoadSigningRules(string psServer, int piSignedObjectTypeID,
                                            ref int piDigitalSigningType, ref int piSignaturePadTypeID)
        {
            string METHOD_NAME = "LoadSigningRules";

            try
            {
                // The ref arguments come back holding whatever the caller passed in.
                return true;
            }
            catch (TortaraException netKnownErr)
            {
                netKnownErr.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netKnownErr;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlErr);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        //******************************************************************************
        //This procedure saves the necessary information for the digital signing of
        //the object. The 2 possible signature types that could be used - signature on
        //file, and signature capture.
        //******************************************************************************
        public static int SignObject(string psServer,
                                    int signatureObjectDetailID,
                                    int signedObjectKeyID,
                                    int signatureTypeID,
                                    int signeeTypeID,
                                    int signedByID,
                                    DateTime dueDate,
                                    ImageTypes penumImageType,
                                    Image pimgSignatureImage,
                                    int signatureId, string witnessName = "")
        {
            // Returns 0 when a switch branch completes and 1 when a type 2 or 6 signer has no
            // signature on file. A signature type outside 1 to 6 records nothing and still returns
            // 0.
            string METHOD_NAME = "SignObject";

            try
            {
                // Stays 0 for types 1, 4 and 5, so Sign sends 0 as the image id for them.
                int signatureImageID = 0;
                // The signed object is the signature row that Sign records, so the captured
                // image's key is updated to its id.
                int signedObjectID = signatureId;
                // The behaviour for each type value is fixed in this switch; SignObject does not
                // call GetSignatureTypeToUse itself.
                switch (signatureTypeID)
                {
                    case 1:

                        //store signature_id, signed_by_id, signature_image_id = NULL
                        Sign(psServer, signatureId, signedByID, signatureImageID);
                        break;

                    // Types 2 and 6 use the signer's image on file. When none is found, nothing is
                    // recorded, and the return value of 1 tells the caller that the signature was
                    // not made.
                    case 2:
                    case 6:

                        //pop next image key ID from signature on file
                        signatureImageID = GetEmployeePreCapturedSignatureID(psServer, signedByID);

                        //signature image id had been found
                        if (signatureImageID > 0)
                        {
                            Sign(psServer, signatureId, signedByID, signatureImageID);
                        }
                        else
                        {
                            return 1;
                        }
                        break;

                    // Type 3 stores the captured image first, because Sign needs the id that
                    // SaveImage returns through its out argument.
                    case 3:
                        //Insert captured image
                        signatureImageID = 0;
                        string sRefStr = "";
                        // The reference text is the key and the signer joined by an underscore;
                        // for example, key 42 and signer 7 give 42_7.
                        sRefStr = signedObjectKeyID.ToString() + "_" + signedByID.ToString();
                        // pimgSignatureImage must not be null here: its Size is read in the
                        // argument list, so a null image throws before anything is saved, and the
                        // exception is wrapped.
                        Imaging.SaveImage(pimgSignatureImage, sRefStr,
                                         ImageFormat.EMBEDDED,
                                         penumImageType,
                                         psServer, null, pimgSignatureImage.Size, false,
                                         null, null, out signatureImageID);

                        // Only this branch forwards witnessName; the other types rely on the empty
                        // default in Sign.
                        Sign(psServer, signatureId, signedByID, signatureImageID, witnessName);
                        
                        // Runs only after Sign returns. If Sign throws, the image saved above
                        // stays stored and this key update is skipped.
                        _ = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_image_update_key_p", false,
                                                                                                  signatureImageID, signedObjectID)).Result;

                        break;
                    // Types 4 and 5 take the same path as type 1.
                    case 4:
                        // store signature_id, signed_by_id, signature_image_id = NULL
                        Sign(psServer, signatureId, signedByID, signatureImageID);

                        break;
                    case 5:
                        // store signature_id, signed_by_id, signature_image_id = NULL
                        Sign(psServer, signatureId, signedByID, signatureImageID);
                        break;

                }

                return 0;

            }
            catch (TortaraException netKnownErr)
            {
                netKnownErr.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netKnownErr;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlErr);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        //******************************************************************************
        //This procedure voids a digital signature.
        //******************************************************************************
        public static void VoidDigitalSignature(string server, int objectID, int userID)
        {
            string METHOD_NAME = "VoidDigitalSignature";

            try
            {
                // The returned DataSet is discarded; reading Result still makes the call wait
                // until the procedure finishes and lets its errors surface.
                _ = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_signature_void_item_signature_p", false, objectID, userID)).Result;
            }
            catch (TortaraException netKnownErr)
            {
                netKnownErr.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netKnownErr;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlErr);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        //******************************************************************************
        //This procedure voids a digital signature using object type and key id
        //******************************************************************************
        public static void VoidAllDigitalSignatureFromObject(string server,
                                                            int objectTypeID,
                                                            int signedObjectKeyID,
                                                            int userID)
        {

            string METHOD_NAME = "VoidAllDigitalSignatureFromObject";

            try
            {
                // Voids by object type and key rather than by a single object id, with the user id
                // passed as the last argument.
                _ = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_signature_void_signed_object_signatures_p", false, objectTypeID,
                                                           signedObjectKeyID, userID)).Result;
            }
            catch (TortaraException netKnownErr)
            {
                netKnownErr.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netKnownErr;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlErr);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        public static void GenerateSignatures(string server,
                                              int objectTypeId,
                                              int objectSubtypeId,
                                              int objectKeyId)
        {

            string METHOD_NAME = "GenerateSignatures";

            try
            {
                // Sends type, subtype and key; both VoidSignatures overloads pass their own
                // arguments through unchanged.
                _ = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_signatures_generate_signatures_p", false, objectTypeId, objectSubtypeId,
                                                    objectKeyId)).Result;
            }
            catch (TortaraException netKnownErr)
            {
                netKnownErr.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netKnownErr;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlErr);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        public static void VoidSignatures(string server,
                                              int signatureId,
                                              int objectTypeId,
                                              int objectSubtypeId,
                                              int objectKeyId,
                                              int userId)
        {

            string METHOD_NAME = "VoidSignatures";

            try
            {
                // objectSubtypeId is not sent to the void procedure; it is used only by the
                // GenerateSignatures call that follows.
                _ = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_signatures_void_signatures_p", false, signatureId, objectTypeId,
                                               objectKeyId, userId)).Result;
                // Runs only if voiding succeeded. GenerateSignatures is called directly, not
                // inside Task.Run, so its TortaraException arrives unwrapped, and the first catch
                // below adds this method's frame after the origin set by GenerateSignatures. If
                // generation fails, the voids already made are not undone here.
                DigitalSigning.GenerateSignatures(server, objectTypeId, objectSubtypeId,
                                                  objectKeyId);
            }
            catch (TortaraException netKnownErr)
            {
                netKnownErr.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netKnownErr;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlErr);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        public static void VoidSignatures(string server,
                                              int signatureId,
                                              int objectTypeId,
                                              int objectSubtypeId,
                                              int objectKeyId,
                                              int userId,
                                              bool generate)
        {

            // Both overloads use the same method name, so the call stack does not show which one
            // ran.
            string METHOD_NAME = "VoidSignatures";

            try
            {
                _ = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_signatures_void_signatures_p", false, signatureId, objectTypeId,
                                               objectKeyId, userId)).Result;
                // With generate false, this overload does only the void step; with true, it
                // matches the six-argument overload.
                if (generate)
                    DigitalSigning.GenerateSignatures(server, objectTypeId, objectSubtypeId,
                                                      objectKeyId);
            }
            catch (TortaraException netKnownErr)
            {
                netKnownErr.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netKnownErr;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlErr);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        public static void Sign(string server, int signatureId, int signedById, int signatureImageId, string witnessName = "")
        {

            string METHOD_NAME = "Sign";
            try
            {
                    // All four values go to one procedure call; SignObject sends an image id of 0
                    // for the types that have no stored image.
                    _ = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_signatures_sign_p", false, signatureId, signedById,
                                 signatureImageId, witnessName)).Result;
            }
            catch (TortaraException netKnownErr)
            {
                netKnownErr.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netKnownErr;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlErr);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
    }
}
