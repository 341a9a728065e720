// Saves a profile and a list of owned items through ProtoSerializer, loads them back from the bytes
// and prints what came back.
var serializer = new ProtoSerializer();

var profileStream = new System.IO.MemoryStream();
serializer.Serialize(profileStream, new ProtoModels.PlayerModel { shownTutorial = true, playerRatedApp = true, coinCount = 120 });
profileStream.Position = 0;
var profile = (ProtoModels.PlayerModel)serializer.Deserialize(profileStream, null, typeof(ProtoModels.PlayerModel));
System.Console.WriteLine($"shownTutorial: {profile.shownTutorial}, playerRatedApp: {profile.playerRatedApp}, coinCount: {profile.coinCount}");

var itemsStream = new System.IO.MemoryStream();
serializer.Serialize(itemsStream, new ProtoModels.OwnedItemsDAO
{
    ownedItems = new System.Collections.Generic.List<ProtoModels.OwnedItemDAO>
    {
        new ProtoModels.OwnedItemDAO { name = "red hat" },
        new ProtoModels.OwnedItemDAO { name = "blue cape" },
    },
});
itemsStream.Position = 0;
var items = (ProtoModels.OwnedItemsDAO)serializer.Deserialize(itemsStream, null, typeof(ProtoModels.OwnedItemsDAO));
foreach (var item in items.ownedItems)
{
    System.Console.WriteLine($"owned item: {item.name}");
}
