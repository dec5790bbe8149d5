/*
 * Contract for a user's email messages: list them by message type, fetch one by ID, page through
 * headers filtered by search text, and delete or save.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared
{
    public interface IEmailMessageInterface
    {
        List<EmailMessageObject> GetEmailMessageObjectCollection(int userId, int messageType);
        EmailMessageObject GetSpecificeEmailMessage(int userID, int MessageID);
        PagedEmailMsgObjectDTO GetEmailMessageObjectHeaders(int userID, int messageTYpe, string searchCriteria, int page_numer, int page_size);
        void deleteMessage(int messageID, int deletedFrom);
        void saveMessage(EmailMessageObject message);
    }
}
