namespace valderen.microedition.lcdui
{
    /// <summary>
    /// This class implements a grouper which layouts horizontally.
    /// <p>
    /// For a more detailed description see: <seealso cref="valderen.microedition.lcdui.GrouperBase"/>
    /// </summary>
    public class HorizontalGrouper : HorizontalGrouperBase
    {
        /// <summary>
        /// Creates a horizontal grouper.</br>
        /// Use convenience method <seealso cref="create"/> instead.
        /// </summary>
        /// <param name="groupedItems">
        /// Grouped items.
        /// </param>
        public HorizontalGrouper(GrouperItem[] groupedItems)
            : base(groupedItems)
        {
        }

        /// <summary>
        /// Creates a horizontal grouper.
        /// <p>
        /// Convenience method for simple use cases. For more complex cases use other constructors.
        /// </summary>
        /// <param name="item0">
        /// Item0.
        /// </param>
        /// <param name="item1">
        /// Item1.
        /// </param>
        /// <returns>
        /// A new Grouper.
        /// </returns>
        public static HorizontalGrouper create(javax.microedition.lcdui.Item item0, javax.microedition.lcdui.Item item1)
        {
            // Items keep parameter order, item0 first, and each gets the same second GrouperItem
            // argument 1; to give items different values, build the GrouperItem array and call the
            // constructor directly. Items are wrapped as given, with no null check here.
            return new HorizontalGrouper(new GrouperItem[] 
                                                         {
                                                             new GrouperItem(item0, 1),
                                                             new GrouperItem(item1, 1)
                                                         });
        }

        /// <summary>
        /// Creates a horizontal grouper.
        /// <p>
        /// Convenience method for simple use cases. For more complex cases use other constructors.
        /// </summary>
        /// <param name="item0">
        /// Item0.
        /// </param>
        /// <param name="item1">
        /// Item1.
        /// </param>
        /// <param name="item2">
        /// Item2.
        /// </param>
        /// <returns>
        /// A new Grouper.
        /// </returns>
        public static HorizontalGrouper create(javax.microedition.lcdui.Item item0, javax.microedition.lcdui.Item item1, javax.microedition.lcdui.Item item2)
        {
            // Same as the two-item overload with a third entry, item0 through item2 in parameter
            // order.
            return new HorizontalGrouper(new GrouperItem[] 
                                                         {
                                                             new GrouperItem(item0, 1),
                                                             new GrouperItem(item1, 1), 
                                                             new GrouperItem(item2, 1)
                                                         });
        }

        /// <summary>
        /// Creates a horizontal grouper.
        /// <p>
        ///  Convenience method for simple use cases. For more complex cases use other constructors.
        /// </summary>
        /// <param name="item0">
        /// Item0.
        /// </param>
        /// <param name="item1">
        /// Item1.
        /// </param>
        /// <param name="item2">
        /// Item2.
        /// </param>
        /// <param name="item3">
        /// Item3.
        /// </param>
        /// <returns>
        /// A new Grouper.
        /// </returns>
        public static HorizontalGrouper create(javax.microedition.lcdui.Item item0, javax.microedition.lcdui.Item item1, javax.microedition.lcdui.Item item2, javax.microedition.lcdui.Item item3)
        {
            // Same pattern with four entries, item0 through item3 in that order, each with the
            // value 1.
            return new HorizontalGrouper(new GrouperItem[] 
                                                         {
                                                             new GrouperItem(item0, 1), 
                                                             new GrouperItem(item1, 1),
                                                             new GrouperItem(item2, 1), 
                                                             new GrouperItem(item3, 1)
                                                         });
        }
    }
}
