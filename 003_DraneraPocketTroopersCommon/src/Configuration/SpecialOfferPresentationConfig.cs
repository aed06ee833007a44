/*
 * Display data for a special offer: id, caption, short and full descriptions, and an untyped
 * content list. Unlike the other lists here, ContentsConfig has a public setter, so it can be
 * replaced, including with null.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class SpecialOfferPresentationConfig
    {
        public SpecialOfferPresentationConfig()
        {
            ContentsConfig = new List<object>();
        }

        public string OfferId { get; set; }

        public string Caption { get; set; }

        public string ShortDesription { get; set; }

        public string Description { get; set; }

        public IList<object> ContentsConfig { get; set; }
    }
}
