/*
 * An application exception that wraps another error and adds context to it: the OS version, a list
 * of class/method frames, and SQL error details. The wrapping constructors fill the SQL fields
 * directly from a SqlException, or copy them from an inner TortaraException (bare or first in an
 * AggregateException) or from a NetWebAPIException. Each constructor then pushes one frame naming
 * the caller. Frames and type are not copied from the inner exception, so every instance starts
 * with its own stack. GetObjectData and the serialization constructor share key names and must
 * stay in step.
 */
using System;
using Microsoft.Data.SqlClient;
using System.Runtime.Serialization;

namespace Tortara.Framework.ExceptionManagement
{
    [Serializable()]
    public class TortaraException : BaseApplicationException

    {
        /// <summary>
        /// Captured when the object is created. The serialization constructor overwrites it with
        /// the stored value, so a deserialized exception reports the OS of the machine where it was
        /// raised.
        /// </summary>
        private string m_OSVersion = System.Environment.OSVersion.ToString();

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("OSVersion", m_OSVersion);
            // Only the frame array is stored. The constructor rebuilds the ErrorCallStack wrapper
            // around it.
            info.AddValue("_callStack.oCallStackFrames", _callStack.oCallStackFrames);
            info.AddValue("_storedProcedure", _storedProcedure);
            info.AddValue("_sqlErrorNumber", _sqlErrorNumber);
            info.AddValue("_sqlState", _sqlState);
            info.AddValue("_sqlSeverity", _sqlSeverity);
            info.AddValue("_sqlLineNumber", _sqlLineNumber);
            info.AddValue("_type", _type);
        }

        public string OSVersion
        {
            get { return m_OSVersion; }
        }


        /// <summary>
        /// An append-only frame array that starts null. Length and Frames assume at least one Push
        /// has happened.
        /// </summary>
        [Serializable]
        public class ErrorCallStack
        {
            public ErrorCallStack()
            {
            }

            public ErrorCallStackFrame[] oCallStackFrames;

            public int Length
            {
                get { return oCallStackFrames.Length; }
            }

            public ErrorCallStackFrame[] Frames
            {
                get { return oCallStackFrames; }
            }


            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                info.AddValue("oCallStackFrames", oCallStackFrames);
            }

            protected ErrorCallStack(SerializationInfo info, StreamingContext context)
            {
                oCallStackFrames = (ErrorCallStackFrame[])info.GetValue("oCallStackFrames", typeof(ErrorCallStackFrame[]));
            }

            /// <summary>
            /// Each call allocates an array one slot longer and copies the old frames into it, and
            /// the new frame always goes in the last slot. Example: with 2 frames, a 3-element
            /// array is made, indexes 0–1 are copied, and the new frame lands at index 2.
            /// </summary>
            public void Push(String sSourceClass, String sSourceMethod)
            {
                if (oCallStackFrames == null)
                {
                    oCallStackFrames = new ErrorCallStackFrame[1];
                }
                else
                {
                    ErrorCallStackFrame[] oCallStack = new ErrorCallStackFrame[oCallStackFrames.Length + 1];
                    oCallStackFrames.CopyTo(oCallStack, 0);
                    oCallStackFrames = oCallStack;
                    oCallStack = null;
                }
                oCallStackFrames[oCallStackFrames.Length - 1] = new ErrorCallStackFrame(sSourceClass, sSourceMethod);
            }
        }


        /// <summary>
        /// One class/method pair recorded by Push. Either field is null if the caller passed null.
        /// </summary>
        [Serializable]
        public class ErrorCallStackFrame
        {
            public String SourceClass;
            public String SourceMethod;

            public ErrorCallStackFrame()
            {
            }

            public ErrorCallStackFrame(String sSourceClass, String sSourceMethod)
            {
                SourceClass = sSourceClass;
                SourceMethod = sSourceMethod;
            }

            protected ErrorCallStackFrame(SerializationInfo info, StreamingContext context)
            {
                SourceClass = info.GetString("SourceClass");
                SourceMethod = info.GetString("SourceMethod");
            }

            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                info.AddValue("SourceClass", SourceClass);
                info.AddValue("SourceMethod", SourceMethod);
            }
        }

        /// <summary>
        /// Each instance gets its own empty stack. The CallStack setter replaces it wholesale.
        /// </summary>
        private ErrorCallStack _callStack = new ErrorCallStack();

        public ErrorCallStack CallStack
        {
            get { return _callStack; }
            set { _callStack = value; }
        }

        /// <summary>
        /// Set only by the copying branches of the wrapping constructor.
        /// </summary>
        public string RemoteStackTrace { get; set; }


        /// <summary>
        /// Can hold null when copied from a NetWebAPIException. The StoredProcedure getter maps
        /// that back to an empty string.
        /// </summary>
        private string _storedProcedure = "";

        /// <summary>
        /// Set to "Exception" or "SqlException" by the wrapping constructors. It stays empty for
        /// the three simple constructors, which also leave the SQL fields at zero and push no
        /// frame.
        /// </summary>
        private string _type = "";

        private int _sqlErrorNumber = 0;
        private int _sqlState = 0;
        private int _sqlSeverity = 0;
        private int _sqlLineNumber = 0;


        // messages of a wrapped database error and of any other wrapped error
        public const string SQL_ERROR = "A database error occurred.";
        public const string GENERAL_ERROR = "An unexpected error occurred.";

        public TortaraException() { }
        public TortaraException(string message) : base(message) { }
        public TortaraException(string message, System.Exception inner) : base(message, inner) { }

        /// <summary>
        /// Reads back every key GetObjectData writes. A missing key makes the matching Get call
        /// throw. The stored frame array is assigned to a freshly created stack.
        /// </summary>
        protected TortaraException(SerializationInfo info, StreamingContext context): base(info, context)
        {
            m_OSVersion = info.GetString("OSVersion");
            _callStack = new ErrorCallStack();
            _callStack.oCallStackFrames = (ErrorCallStackFrame[])info.GetValue("_callStack.oCallStackFrames",typeof(ErrorCallStackFrame[]));
            _storedProcedure = info.GetString("_storedProcedure");
            _sqlErrorNumber = info.GetInt32("_sqlErrorNumber");
            _sqlState = info.GetInt32("_sqlState");
            _sqlSeverity = info.GetInt32("_sqlSeverity");
            _sqlLineNumber = info.GetInt32("_sqlLineNumber");
            _type = info.GetString("_type");
        }



        // TortaraException wraps an exception object
        public TortaraException(string sMessage, string sSourceClassName, string sSourceMethodName, System.Exception oInnerException)
                    : base((sMessage.Length == 0 ? CheckAggregateMessage(oInnerException) : sMessage), oInnerException)
        {
            // The checks compare exact runtime types, so subclasses such as TortaraAppException
            // are not matched and their SQL details are not copied.
            if (oInnerException.GetType() == typeof(System.AggregateException))
            {
                // sMessage and oInnerException must be non-null, because the base call reads
                // sMessage.Length and these checks call GetType. Only the first inner exception of
                // an aggregate is examined, so an empty aggregate makes this indexing throw.
                System.Exception oInnerException1 = ((System.AggregateException)(object)oInnerException).InnerExceptions[0];

                if (oInnerException1.GetType() == typeof(TortaraException))
                {
                    // Values come through the inner exception's public getters, so a null stored
                    // procedure arrives here as an empty string.
                    this.RemoteStackTrace = ((TortaraException)(object)oInnerException1).RemoteStackTrace;
                    this.Source = ((TortaraException)(object)oInnerException1).Source;
                    this._sqlLineNumber = ((TortaraException)(object)oInnerException1).SqlErrorLineNumber;
                    this._sqlErrorNumber = ((TortaraException)(object)oInnerException1).SqlErrorNumber;
                    this._sqlSeverity = ((TortaraException)(object)oInnerException1).SqlErrorSeverity;
                    this._sqlState = ((TortaraException)(object)oInnerException1).SqlErrorState;
                    this._storedProcedure = ((TortaraException)(object)oInnerException1).StoredProcedure;
                }
            }
            else
            if (oInnerException.GetType() == typeof(TortaraException))
            {
                this.RemoteStackTrace = ((TortaraException)(object)oInnerException).RemoteStackTrace;
                this.Source = ((TortaraException)(object)oInnerException).Source;
                this._sqlLineNumber = ((TortaraException)(object)oInnerException).SqlErrorLineNumber;
                this._sqlErrorNumber = ((TortaraException)(object)oInnerException).SqlErrorNumber;
                this._sqlSeverity = ((TortaraException)(object)oInnerException).SqlErrorSeverity;
                this._sqlState = ((TortaraException)(object)oInnerException).SqlErrorState;
                this._storedProcedure = ((TortaraException)(object)oInnerException).StoredProcedure;
            }
            else
            if (oInnerException.GetType() == typeof(NetWebAPIException))
            {
                // The remote trace here is the API's server stack trace. StoredProcedure is copied
                // as is, so it may be null.
                this.RemoteStackTrace = ((NetWebAPIException)(object)oInnerException).SeverStackTrace;
                this.Source = ((NetWebAPIException)(object)oInnerException).Source;
                this._sqlLineNumber = ((NetWebAPIException)(object)oInnerException).SqlErrorLineNumber;
                this._sqlErrorNumber = ((NetWebAPIException)(object)oInnerException).SqlErrorNumber;
                this._sqlSeverity = ((NetWebAPIException)(object)oInnerException).SqlErrorSeverity;
                this._sqlState = ((NetWebAPIException)(object)oInnerException).SqlErrorState;
                this._storedProcedure = ((NetWebAPIException)(object)oInnerException).StoredProcedure;
            }

            // This runs after the copies, so this constructor always records "Exception", even
            // when the copied details came from SQL.
            _type = "Exception";
            _callStack.Push(sSourceClassName, sSourceMethodName);
        }

        /// <summary>
        /// Picks the message used when the caller passes an empty one. An AggregateException whose
        /// first inner exception is exactly a TortaraException yields that inner message; every
        /// other case yields ex.Message.
        /// </summary>
        public static String CheckAggregateMessage(System.Exception ex)
        {
            // Example: an AggregateException whose first inner exception is a TortaraException
            // with message "X" returns "X", not the aggregate's own Message. ex must be non-null.
            if (ex.GetType() == typeof(System.AggregateException))
            {
                System.Exception innerException = ((System.AggregateException)(object)ex).InnerExceptions[0];
                if (innerException.GetType() == typeof(TortaraException))
                {
                    return innerException.Message;
                }
                else
                {
                    return ex.Message;
                }
            }
            else
            {
                return ex.Message;
            }



        }


        /// <summary>
        /// Overload resolution picks this constructor only when the argument's static type is
        /// SqlException. A SqlException typed as System.Exception goes to the other overload, which
        /// matches none of its branches, so it gets type "Exception" and zero SQL fields.
        /// </summary>
        public TortaraException(string sMessage, string sSourceClassName, string sSourceMethodName, SqlException oInnerException)
                        : base((sMessage.Length == 0 ? oInnerException.Message : sMessage), oInnerException)
        {
            _type = "SqlException";
            _storedProcedure = oInnerException.Procedure;
            _sqlErrorNumber = oInnerException.Number;
            // SqlException.Class is the error's severity level, which is why it is stored as the
            // severity.
            _sqlSeverity = oInnerException.Class;
            _sqlState = oInnerException.State;
            _sqlLineNumber = oInnerException.LineNumber;
            _callStack.Push(sSourceClassName, sSourceMethodName);
        }

        






        /// <summary>
        /// Virtual so that a subclass such as TortaraAppException can report its own type name.
        /// </summary>
        public virtual string Type
        {
            get{return _type;}
        }

        public string StoredProcedure
        {
            get {
                if (_storedProcedure == null) { return "";  }
                return _storedProcedure; }
        }


        public int SqlErrorNumber
        {
            get { return _sqlErrorNumber; }
        }


        public int SqlErrorSeverity
        {
            get { return _sqlSeverity; }
        }


        public int SqlErrorState
        {
            get { return _sqlState; }
        }

        public int SqlErrorLineNumber
        {
            get { return _sqlLineNumber; }
        }

    }



}
