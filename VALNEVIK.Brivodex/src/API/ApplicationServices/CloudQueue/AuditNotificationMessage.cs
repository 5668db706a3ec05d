/*
 * One queued audit notification: an integer id and a text body.
 */
namespace VALNEVIK.Brivodex.API.ApplicationServices.CloudQueue
{
    public class AuditNotificationMessage
    {
        public int Id { get; set; }

        public string Body { get; set; }
    }
}
