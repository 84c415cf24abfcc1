/*
 * Generic request body with three untyped slots. Each endpoint decides what goes into each slot.
 */
namespace BelsaNor.Models
{
    public class TextValueModel
    {
        public object Text { get; set; }
        public object Value { get; set; }
        public object Extra { get; set; }
    }
}
