/*
 * Contract marking one HIE queue message as sent by a user.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
    public interface IHIEMesssageService
    {
        void MarkHIEQueueItemAsSent(int message_id, int user_id);
    }
}
