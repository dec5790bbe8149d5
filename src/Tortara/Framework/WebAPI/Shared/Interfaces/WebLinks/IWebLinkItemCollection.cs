/*
 * Retrieves web links for a user id, with an isSystem flag.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces.WebLinks
{
  public interface IWebLinkItemCollection
  {
    WebLinkItemCollection RetrieveWebLinks(int userID, bool isSystem);
  }
}
