/*
 * Encodes and decodes three model types in the protocol buffers wire format by hand, with one
 * Write and one Read method per type. The base TypeModel gets a type's key from GetKeyImpl, which
 * returns the type's index in knownTypes. It then passes that key to Serialize or Deserialize,
 * which cast the object and dispatch to the matching pair. The collection type's methods call the
 * single-item methods for each nested element, wrapping each one in a length-delimited sub-item.
 * Fields holding default values are left out when writing, so reading relies on the model's own
 * defaults for them.
 */
#pragma warning disable 1591, 0612
public sealed class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    public ProtoSerializer()
    {
    }
    
    /// <summary>
    /// Array order defines the keys: indexes 0, 1 and 2 must match the case labels in Serialize and
    /// Deserialize, so a new type has to be appended here and added to both switches together.
    /// </summary>
    private static readonly System.Type[] knownTypes = new System.Type[] {typeof(ProtoModels.PlayerModel), typeof(ProtoModels.OwnedItemDAO), typeof(ProtoModels.OwnedItemsDAO)};
    
    private static void Write(ProtoModels.PlayerModel obj, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted; a derived instance throws rather than being written
        // without its extra data.
        System.Type type = obj.GetType();
        if ((type != typeof(ProtoModels.PlayerModel)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoModels.PlayerModel), type);
        }
        // False booleans and a zero coin count are not written, so an all-default player produces
        // an empty message.
        if (obj.shownTutorial)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(obj.shownTutorial, dest);
        }
        if (obj.playerRatedApp)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(obj.playerRatedApp, dest);
        }
        if ((obj.coinCount != default(int)))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(obj.coinCount, dest);
        }
    }
    
    private static ProtoModels.PlayerModel Read(ProtoModels.PlayerModel obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns zero once the current message or sub-item is exhausted, which
        // ends the loop.
        while ((0 < (fieldNumber = source.ReadFieldHeader())))
        {
            switch (fieldNumber)
            {
                case 1:
                    // The object is created on the first field seen and noted with the reader.
                    // When a caller passes an existing instance, fields are merged into it and
                    // absent fields keep their current values.
                    if ((obj == null))
                    {
                        obj = new ProtoModels.PlayerModel();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.shownTutorial = source.ReadBoolean();
                    continue;
                case 2:
                    if ((obj == null))
                    {
                        obj = new ProtoModels.PlayerModel();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.playerRatedApp = source.ReadBoolean();
                    continue;
                case 3:
                    if ((obj == null))
                    {
                        obj = new ProtoModels.PlayerModel();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.coinCount = source.ReadInt32();
                    continue;
                // Unrecognised field numbers are skipped, so a message carrying extra fields can
                // still be read.
                default:
                    if ((obj == null))
                    {
                        obj = new ProtoModels.PlayerModel();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    source.SkipField();
                    continue;
            }
        }
        // An empty message still yields a fresh instance rather than null.
        if ((obj == null))
        {
            obj = new ProtoModels.PlayerModel();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    
    private static void Write(ProtoModels.OwnedItemDAO obj, ProtoBuf.ProtoWriter dest)
    {
        System.Type type = obj.GetType();
        if ((type != typeof(ProtoModels.OwnedItemDAO)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoModels.OwnedItemDAO), type);
        }
        // A null name is omitted entirely, while an empty string is still written.
        if ((obj.name != null))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.name, dest);
        }
    }
    
    private static ProtoModels.OwnedItemDAO Read(ProtoModels.OwnedItemDAO obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((0 < (fieldNumber = source.ReadFieldHeader())))
        {
            switch (fieldNumber)
            {
                case 1:
                    if ((obj == null))
                    {
                        obj = new ProtoModels.OwnedItemDAO();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    string name = source.ReadString();
                    // Only a non-null string replaces the name; otherwise any name already on a
                    // passed-in object stays.
                    if ((name != null))
                    {
                        obj.name = name;
                    }
                    continue;
                default:
                    if ((obj == null))
                    {
                        obj = new ProtoModels.OwnedItemDAO();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    source.SkipField();
                    continue;
            }
        }
        if ((obj == null))
        {
            obj = new ProtoModels.OwnedItemDAO();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    
    private static void Write(ProtoModels.OwnedItemsDAO obj, ProtoBuf.ProtoWriter dest)
    {
        System.Type type = obj.GetType();
        if ((type != typeof(ProtoModels.OwnedItemsDAO)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoModels.OwnedItemsDAO), type);
        }
        System.Collections.Generic.List<ProtoModels.OwnedItemDAO> list = obj.ownedItems;
        // A null list writes nothing, so reading it back leaves the list as whatever the new
        // object starts with, not an empty list built here.
        if ((list != null))
        {
            foreach (ProtoModels.OwnedItemDAO subItem in list)
            {
                // Each element gets its own field 1 header with the length-delimited wire type.
                // StartSubItem and EndSubItem bracket the nested message so that its length is
                // recorded around it.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(subItem, dest);
                Write(subItem, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
    }
    
    private static ProtoModels.OwnedItemsDAO Read(ProtoModels.OwnedItemsDAO obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((0 < (fieldNumber = source.ReadFieldHeader())))
        {
            switch (fieldNumber)
            {
                case 1:
                    if ((obj == null))
                    {
                        obj = new ProtoModels.OwnedItemsDAO();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    System.Collections.Generic.List<ProtoModels.OwnedItemDAO> list = obj.ownedItems;
                    // existingList keeps the original reference, so a list created here is
                    // assigned back while an existing list is appended to in place.
                    System.Collections.Generic.List<ProtoModels.OwnedItemDAO> existingList = list;
                    if ((list == null))
                    {
                        list = new System.Collections.Generic.List<ProtoModels.OwnedItemDAO>();
                    }
                    // One pass reads one element. TryReadFieldHeader consumes the next header only
                    // if it is field 1 again, so three consecutive items are added in a single
                    // visit to this case before the outer loop resumes.
                    do
                    {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing null makes the element reader build a new item for each entry.
                        ProtoModels.OwnedItemDAO item = Read(((ProtoModels.OwnedItemDAO)(null)), source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    }
                    while (source.TryReadFieldHeader(fieldNumber));
                    if ((existingList != list))
                    {
                        obj.ownedItems = list;
                    }
                    continue;
                default:
                    if ((obj == null))
                    {
                        obj = new ProtoModels.OwnedItemsDAO();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    source.SkipField();
                    continue;
            }
        }
        if ((obj == null))
        {
            obj = new ProtoModels.OwnedItemsDAO();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    protected override int GetKeyImpl(System.Type type)
    {
        // IndexOf gives -1 for a type not in the array.
        return System.Array.IndexOf(knownTypes, type);
    }
    
    protected override void Serialize(int key, object value, ProtoBuf.ProtoWriter dest)
    {
        switch (key)
        {
            case 0:
                Write(((ProtoModels.PlayerModel)(value)), dest);
                break;
            case 1:
                Write(((ProtoModels.OwnedItemDAO)(value)), dest);
                break;
            case 2:
                Write(((ProtoModels.OwnedItemsDAO)(value)), dest);
                break;
            // A key outside 0 to 2 writes nothing and raises no error.
            default:
                break;
        }
    }
    
    protected override object Deserialize(int key, object value, ProtoBuf.ProtoReader source)
    {
        switch (key)
        {
            case 0:
                return Read(((ProtoModels.PlayerModel)(value)), source);
            case 1:
                return Read(((ProtoModels.OwnedItemDAO)(value)), source);
            case 2:
                return Read(((ProtoModels.OwnedItemsDAO)(value)), source);
            default:
                break;
        }
        // Keys outside 0 to 2 return null instead of throwing.
        return null;
    }
}
#pragma warning restore 1591, 0612
