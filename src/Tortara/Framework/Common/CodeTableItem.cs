/*
 * Holds one code-table row: an integer ID, the type ID of its table, a Description, an optional
 * CodeValue and extra field, and flags for system, active and add/update/delete rights. Key joins
 * ID and type ID into the "id-typeID" string that CodeTable uses to index its collections.
 * ToString returns the Description for display. Of the IConvertible members, only the integer
 * conversions and ToString(IFormatProvider) work, and each of them converts ID. All other
 * conversions throw, so Convert.ToInt32(item) works while, for example, Convert.ToDecimal(item)
 * fails.
 */
using System;
using Tortara.Framework.ExceptionManagement;

namespace Tortara.Framework.Common
{
    [Serializable]
    public class CodeTableItem : IConvertible
    {
        /// <summary>
        /// Class name pushed onto a TortaraException's call stack by the conversion methods below.
        /// </summary>
        private string CLASS_NAME = "CodeTableItem";
        public int ModifiedBy { get; set; }
        public int ID
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// Built on every read from the current fields, so changing ID or CodeTableTypeID changes
        /// the key; e.g. ID 4, type 12 gives "4-12", and the blank sentinel gives "-1-0".
        /// </summary>
        public string Key
        {
            get
            {
                return _id.ToString() + "-" + _codeTableTypeID.ToString();
            }
        }

        public int CodeTableTypeID
        {
            get
            {
                return _codeTableTypeID;
            }

            set
            {
                _codeTableTypeID = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }

            set
            {
                _description = value;
            }
        }

        public string ExtraFieldValue
        {
            get
            {
                return _extraFieldValue;
            }

            set
            {
                _extraFieldValue = value;
            }
        }

        public string ExtraFieldDesc
        {
            get
            {
                return _extraFieldDesc;
            }

            set
            {
                _extraFieldDesc = value;
            }
        }

        public string ExtraFieldDatatype
        {
            get
            {
                return _extraFieldDatatype;
            }

            set
            {
                _extraFieldDatatype = value;
            }
        }

        /// <summary>
        /// CodeTable.GetCodeItemFromCodeValue compares this with ==, so the match is exact and
        /// case-sensitive; both CodeTable sentinels leave it null.
        /// </summary>
        public string CodeValue
        {
            get
            {
                return _codeValue;
            }

            set
            {
                _codeValue = value;
            }
        }

        public bool System
        {
            get
            {
                return _system;
            }

            set
            {
                _system = value;
            }
        }

        public bool Active
        {
            get
            {
                return _active;
            }

            set
            {
                _active = value;
            }
        }

        public bool CanAdd
        {
            get
            {
                return _canAdd;
            }

            set
            {
                _canAdd = value;
            }
        }

        public bool CanUpdate
        {
            get
            {
                return _canUpdate;
            }

            set
            {
                _canUpdate = value;
            }
        }

        public bool CanDelete
        {
            get
            {
                return _canDelete;
            }

            set
            {
                _canDelete = value;
            }
        }

        public Guid? SaasGuid { get; set; }
        
        private int _id;
        private int _codeTableTypeID;
        private string _description;
        private string _extraFieldValue;
        private string _extraFieldDesc;
        private string _extraFieldDatatype;
        private string _codeValue;
        private bool _system;
        private bool _active;
        private bool _canAdd;
        private bool _canUpdate;
        private bool _canDelete;

        /// <summary>
        /// Returns the Description, not the ID: an item with ID 4 and Description "Cash" gives
        /// "Cash" here but "4" from ToString(IFormatProvider), and a null Description gives null.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }

        #region IConvertible Level Implementation

        /// <summary>
        /// This and every other unsupported conversion throw a plain Exception rather than
        /// InvalidCastException, so callers that catch only InvalidCastException from Convert will
        /// not catch it.
        /// </summary>
        public TypeCode GetTypeCode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool ToBoolean(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public byte ToByte(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public char ToChar(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public double ToDouble(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Convert.ToInt16 throws OverflowException for an ID outside -32768 to 32767 (e.g. 40000).
        /// The catch then wraps it in a TortaraException under this class and method name.
        /// </summary>
        public Int16 ToInt16(IFormatProvider provider)
        {
            string strMethod = "ToInt16";
            try
            {
                return Convert.ToInt16(ID);
            }
            catch (TortaraException except)
            {
                except.CallStack.Push(CLASS_NAME, strMethod);
                throw except;
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, strMethod, e);
            }
        }

        /// <summary>
        /// Returns ID unchanged; converting an int to Int32 cannot fail, and the provider is
        /// ignored.
        /// </summary>
        public Int32 ToInt32(IFormatProvider provider)
        {
            string strMethod = "ToInt32";
            try
            {
                return Convert.ToInt32(ID);
            }
            catch (TortaraException except)
            {
                except.CallStack.Push(CLASS_NAME, strMethod);
                throw except;
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, strMethod, e);
            }
        }

        /// <summary>
        /// Widening from int, so this cannot overflow; the provider is ignored.
        /// </summary>
        public Int64 ToInt64(IFormatProvider provider)
        {
            string strMethod = "ToInt64";
            try
            {
                return Convert.ToInt64(ID);
            }
            catch (TortaraException except)
            {
                except.CallStack.Push(CLASS_NAME, strMethod);
                throw except;
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, strMethod, e);
            }
        }

        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public float ToSingle(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Formats the ID, not the Description, e.g. "4"; the provider argument is not used.
        /// </summary>
        public string ToString(IFormatProvider provider)
        {
            string strMethod = "ToString";
            try
            {
                return Convert.ToString(ID);
            }
            catch (TortaraException except)
            {
                except.CallStack.Push(CLASS_NAME, strMethod);
                throw except;
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, strMethod, e);
            }
        }

        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public UInt16 ToUInt16(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public UInt32 ToUInt32(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public UInt64 ToUInt64(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion IConvertible Level Implementation
    }
}
