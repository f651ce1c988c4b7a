/*
 * A news item of one NewsType with message text, a string Data field and untyped MetaData;
 * NewsType values are implicitly 0 and 1.
 */
using System;

namespace Jallanor.Data.Models
{
    public class News
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public DateTime DateTime { get; set; }
        public NewsType Type { get; set; }
        public string Message { get; set; }
        public string Data { get; set; }

        public object MetaData { get; set; }
    }

    public enum NewsType
    {
        Prediction,
        GameResult
    }
}
