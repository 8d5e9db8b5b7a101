/*
 * Picks one of two row templates by the item's position in the list's items source. The subclasses
 * add nothing; each list gets its own type.
 */
using System.Collections;
using Xamarin.Forms;

namespace VelroVio.Render
{
    /// <summary>
    /// Alternates the row templates of a list: EvenTemplate for the first row and every second
    /// one after it, UnevenTemplate for the others.
    /// </summary>
    public abstract class AlternateRowColor : DataTemplateSelector
    {
        public DataTemplate EvenTemplate { get; set; }
        public DataTemplate UnevenTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Reads the source from a ListView first, then from an ItemsView. Any other container
            // gives null, so every item gets index -1.
            var items = (container as ListView)?.ItemsSource ?? (container as ItemsView)?.ItemsSource;
            // Index 0 gives 0 % 2 == 0, so EvenTemplate. Index -1 (item not found, or no source)
            // gives -1 % 2 == -1, so UnevenTemplate.
            return IndexOf(items, item) % 2 == 0 ? EvenTemplate : UnevenTemplate;
        }

        private static int IndexOf(IEnumerable items, object item)
        {
            // An IList answers directly. Otherwise the source is walked in order with Equals, so a
            // duplicate item takes the index of its first occurrence.
            if (items is IList list)
                return list.IndexOf(item);
            var index = 0;
            foreach (var each in items ?? new object[0])
            {
                if (Equals(each, item))
                    return index;
                index++;
            }
            return -1;
        }
    }

    public class AlternateRowColorParkings : AlternateRowColor
    {
    }

    public class AlternateRowColorSubscriptions : AlternateRowColor
    {
    }

    public class AlternateRowColorUserCars : AlternateRowColor
    {
    }

    public class AlternateRowColorUserCreditCards : AlternateRowColor
    {
    }

    public class AlternateRowColorUserSlaves : AlternateRowColor
    {
    }

    public class AlternateRowColorDocuments : AlternateRowColor
    {
    }

    public class AlternateRowColorDisabilities : AlternateRowColor
    {
    }
}
