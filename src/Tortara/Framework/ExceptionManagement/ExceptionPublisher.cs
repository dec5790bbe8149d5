namespace Tortara.Framework.ExceptionManagement
{

	/// <summary>
	/// Publisher mode to turn publisher on or off.
	/// </summary>
	public enum PublisherMode
	{
		/// <summary>
		/// Off is 0, so an unset field of this type means Off.
		/// </summary>
		Off,
		On,
	}

	/// <summary>
	/// Specifies the ExceptionManagementMode on or offf.
	/// </summary>
	public enum ExceptionManagementMode
	{
		Off,
		On,
	}


	/// <summary>
	/// Publisher format.
	/// </summary>
	public enum PublisherFormat
	{
		/// <summary>
		/// Exception is 0, the default when no format is given.
		/// </summary>
		Exception,
		Xml,
	}

	/// <summary>
	/// Interface implemented by exception publishers.
	/// </summary>
	public interface IExceptionPublisher
    {
        /// <summary>
        /// Receives the live exception plus optional additional info and configuration settings;
        /// implementations must accept null for either collection.
        /// </summary>
        void Publish(System.Exception exception, System.Collections.Specialized.NameValueCollection additionalInfo, System.Collections.Specialized.NameValueCollection configSettings);
    }


    public interface IExceptionXmlPublisher
    {
        /// <summary>
        /// Takes the report as an XmlDocument already built from the exception, rather than the
        /// exception itself.
        /// </summary>
        void Publish(System.Xml.XmlDocument exceptionInfo, System.Collections.Specialized.NameValueCollection configSettings);
    }

}
