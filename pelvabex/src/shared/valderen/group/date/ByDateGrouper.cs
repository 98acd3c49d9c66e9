/*
 * Groups elements by a period of a date they hold. The constructor chains the date extractor and
 * the chosen year, month or week selector into one extractor path, and the base grouper groups by
 * the NamedGroupKey that path yields.
 */
using shared.valderen.group.date;
using java.util;
using shared.valderen.util;
namespace shared.valderen.group.date
{

    public class ByDateGrouper<T> : ByKeyGrouper<T> where T : class
	{

        public ByDateGrouper(DateBasedKeySelector groupType, ValueExtractor<T, Date> dateExtractor)
			: base(ValueExtractorUtil.toPath<T, Date>(dateExtractor).add<NamedGroupKey>(groupType))
		{
		}
	}
}
