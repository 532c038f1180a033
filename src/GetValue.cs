using System.Runtime.Serialization;

/// <summary>
/// Lê campos salvos; sem a chave (save antigo) o campo fica como está.
/// </summary>
public static class GetValue {

    public static void MyGetByte(SerializationInfo info, ref byte field, string name) {
        MyGetObject(info, ref field, name);
    }

    public static void MyGetBool(SerializationInfo info, ref bool field, string name) {
        MyGetObject(info, ref field, name);
    }

    public static void MyGetFloat(SerializationInfo info, ref float field, string name) {
        MyGetObject(info, ref field, name);
    }

    public static void MyGetObject<T>(SerializationInfo info, ref T field, string name) {
        foreach (SerializationEntry entry in info) {
            if (entry.Name == name)
                field = (T) info.GetValue(name, typeof(T));
        }
    }

}
