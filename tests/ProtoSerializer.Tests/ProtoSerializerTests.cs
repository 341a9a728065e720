/*
 * Round-trips the ProtoModels types through ProtoSerializer using in-memory byte arrays, checking
 * values, list order, defaults and the skipping of unknown fields. Save and Load each build a
 * fresh serializer, so nothing carries over between calls. Load can pass an existing object for
 * Deserialize to fill instead of creating a new one. Further tests cover appending into an
 * existing list and refusing types the serializer does not know.
 */
using System.Collections.Generic;
using System.IO;
using ProtoModels;
using Xunit;

public class ProtoSerializerTests
{
    private static byte[] Save(object obj)
    {
        var dest = new MemoryStream();
        new ProtoSerializer().Serialize(dest, obj);
        // ToArray copies the whole buffer whatever the Position is, so no rewind is needed after
        // writing.
        return dest.ToArray();
    }

    private static T Load<T>(byte[] bytes, T obj = null) where T : class
    {
        // A new MemoryStream starts at position 0, so reading begins at the first saved byte; with
        // a null obj a new instance is created.
        return (T)new ProtoSerializer().Deserialize(new MemoryStream(bytes), obj, typeof(T));
    }

    [Fact]
    public void PlayerProfileSavesAndLoads()
    {
        var loaded = Load<PlayerModel>(Save(new PlayerModel { shownTutorial = true, playerRatedApp = true, coinCount = 250 }));

        Assert.True(loaded.shownTutorial);
        Assert.True(loaded.playerRatedApp);
        Assert.Equal(250, loaded.coinCount);
    }

    [Fact]
    public void OwnedItemSavesAndLoads()
    {
        Assert.Equal("sword", Load<OwnedItemDAO>(Save(new OwnedItemDAO { name = "sword" })).name);
    }

    [Fact]
    public void OwnedItemListSavesAndLoadsInOrder()
    {
        var items = new OwnedItemsDAO { ownedItems = new List<OwnedItemDAO> { new OwnedItemDAO { name = "hat" }, new OwnedItemDAO { name = "boots" }, new OwnedItemDAO { name = "cape" } } };

        var loaded = Load<OwnedItemsDAO>(Save(items));

        Assert.Equal(new[] { "hat", "boots", "cape" }, loaded.ownedItems.ConvertAll(item => item.name));
    }

    [Fact]
    public void DefaultsWriteNothingAndEmptyDataLoadsDefaults()
    {
        Assert.Empty(Save(new PlayerModel()));
        // A list with no entries writes nothing, the same as a default field.
        Assert.Empty(Save(new OwnedItemsDAO { ownedItems = new List<OwnedItemDAO>() }));

        var profile = Load<PlayerModel>(new byte[0]);
        Assert.NotNull(profile);
        Assert.False(profile.shownTutorial);
        Assert.False(profile.playerRatedApp);
        Assert.Equal(0, profile.coinCount);
        // Empty input leaves the list null rather than empty, so callers must check for null.
        Assert.Null(Load<OwnedItemsDAO>(new byte[0]).ownedItems);
    }

    [Fact]
    public void UnknownFieldsAreSkippedAndKnownFieldsLoad()
    {
        // field 5 varint 7, field 3 varint 42, field 9 string "ab"
        var loaded = Load<PlayerModel>(new byte[] { 0x28, 0x07, 0x18, 0x2A, 0x4A, 0x02, (byte)'a', (byte)'b' });

        // Only field 3 maps to a PlayerModel member here; the other fields are passed over without
        // failing the load.
        Assert.Equal(42, loaded.coinCount);
        Assert.False(loaded.shownTutorial);
    }

    [Fact]
    public void LoadingIntoAnExistingListAppends()
    {
        var existing = new OwnedItemsDAO { ownedItems = new List<OwnedItemDAO> { new OwnedItemDAO { name = "hat" } } };
        var saved = Save(new OwnedItemsDAO { ownedItems = new List<OwnedItemDAO> { new OwnedItemDAO { name = "boots" } } });

        var loaded = Load(saved, existing);

        // Deserialize fills and returns the object it was given, and loaded entries go after the
        // existing ones instead of replacing them.
        Assert.Same(existing, loaded);
        Assert.Equal(new[] { "hat", "boots" }, loaded.ownedItems.ConvertAll(item => item.name));
    }

    [Fact]
    public void TypesOutsideTheModelAreRefused()
    {
        // A subclass of a model type is refused even though the list accepts it.
        var items = new OwnedItemsDAO { ownedItems = new List<OwnedItemDAO> { new SpecialItem { name = "hat" } } };

        Assert.Throws<System.InvalidOperationException>(() => Save(items));
        Assert.Throws<System.InvalidOperationException>(() => Save(new NotInModel()));
    }

    private class SpecialItem : OwnedItemDAO
    {
    }

    private class NotInModel
    {
    }
}
