/*
 * Shapes for blog posts and the paged result that carries them, plus a generic wrapper that pairs
 * a payload with an integer status.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace Jallanor.Data.Models
{
    public class BlogEntry
    {
        private string _title;

        private string _excerpt;

        public int Id { get; set; }

        public string Permalink { get; set; }

        public string Title
        {
            get
            {
                return _title;
            }

            // Every assignment HTML-decodes the value, so "A &amp; B" is stored as "A & B";
            // assigning an already decoded string decodes it again, turning "&amp;lt;" into "<"
            // over two sets.
            set
            {
                _title = WebUtility.HtmlDecode(value);
            }
        }

        public string Excerpt
        {
            get
            {
                return _excerpt;
            }           
            // Same decoding as Title, applied on each set.
            set
            {
                _excerpt = WebUtility.HtmlDecode(value);
            }
        }

        public string FeaturedImage { get; set; }

        public string Thumbnail { get; set; }

        public DateTime PostedOn { get; set; }
    }

    public class BlogEntryResult
    {
        public int TotalPostCount { get; set; }

        public int TotalPageCount { get; set; }

        public int CurrentPage { get; set; }

        public IEnumerable<BlogEntry> Posts { get; set; }
    }

    public class WordPressResult<T>
    {
        public T Data { get; set; }
        public int Status { get; set; }
    }
}
