using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Tortara.Framework.Common
{
    public class BaseTortaraMessage : ITortaraMessage, ICloneable
    {
        public Guid MessageID;
        public int MessageTypeID;                           // Message Type for displaying 
        public string MessageDescription;
        public MessageActionType MessageActionTypeID;      // Legacy Message Behaviour type
        public int AsyncJobID { get; set; }                 // The async ID
        public int AsyncJobTypeID { get; set; }             // The type of async, from the framework_async_type codetable

        //Identifies the screen that the message should launch when clicked.
        public string screenToLaunchTag;                  //   eg "Procedure.Scheduled"
        public string screenToLaunchKey;                  //   eg. "4" - procedure_id
        public string screenToLaunchMenuName;             // eg "Scheduled Procedure Now"
        public string[] ScreenToLaunchParameters { get; set; }            // ** Additional List of parameters from framework_async_job_detail and framework_async_job.

        /// <summary>
        ///   Download Url and Item eg. Report url click to navigate to report
        /// </summary>        
        public string AsyncItemDownloadURL;
        public string AsyncItemDesc;
        public bool IsAsyncItemError { get; set; } //..Check whether the report has error (case when store procedure execution failed)
            
        public BaseTortaraMessage()
        {
            MessageActionTypeID = MessageActionType.enuLaunchScreen; //default behaviour
        }
        /// <summary>
        /// A message that launches a menu screen: menuName as in "mnuBroadcastAlerts", tag as the menu
        /// row's "Assembly;Caption;ID;Lockable".
        /// </summary>
        public BaseTortaraMessage(MessageActionType actionType, string description, Guid messageID, string menuName, string tag, string[] parameters = null)
        {
            MessageActionTypeID = actionType;
            MessageDescription = description;
            MessageID = messageID;
            screenToLaunchMenuName = menuName;
            screenToLaunchTag = tag;
            ScreenToLaunchParameters = parameters;
        }
        public object Clone()
        {
            return JsonConvert.DeserializeObject<BaseTortaraMessage>((JsonConvert.SerializeObject(this))); 
            //note: BaseTortaraMessage is not a specific derived class from BaseTortaraMessage, so this is ok.
        }
    }
    public class BaseTortaraMessageCollection : List<BaseTortaraMessage>
    {
        public int MessageTypeID { get; set; }
        public string MessageTypeDesc { get; set; }
        public int CountForDisplay { get; set; }                // Count displays on messages in MessageButton. Category will reflect.
    }
}
