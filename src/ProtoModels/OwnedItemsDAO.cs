/*
 * Wraps the owned item list; an empty list saves as zero bytes.
 */
namespace ProtoModels
{
    public class OwnedItemsDAO
    {
        public System.Collections.Generic.List<OwnedItemDAO> ownedItems;
    }
}
