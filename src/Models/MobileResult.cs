/*
 * Envelope for every API reply: a success flag, an untyped payload and a message.
 */
namespace BelsaNor.Models
{
    public class MobileResult
    {
        public bool Result {get;set;}
        public object Data { get; set; }
        public string Message { get; set; }
    }
}
