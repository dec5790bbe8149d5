/*
 * Saves an email message, or deletes one given its id and a deletedFrom value.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces.Email
{
  public interface IEmailMessageObject
  {
    void deleteMessage(int messageID, int deletedFrom);
    void saveMessage(EmailMessageObject message);
  }
}
