using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public static class StSerializer {

    public static byte[] SerializeObj(object obj) {
        using (MemoryStream stream = new MemoryStream()) {
            new BinaryFormatter().Serialize(stream, obj);
            return stream.ToArray();
        }
    }

    /// <summary>
    /// Sem dados devolve null.
    /// </summary>
    public static object DeserializeObj(byte[] data) {
        // Only null is caught; empty or corrupt bytes make Deserialize throw.
        if (data == null)
            return null;
        using (MemoryStream stream = new MemoryStream(data))
            return new BinaryFormatter().Deserialize(stream);
    }

}
