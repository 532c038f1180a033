public static class ArrayEx {

    /// <summary>
    /// O valor padrão quando o array é null ou o índice está fora dele.
    /// </summary>
    public static T Get<T>(T[] array, int index) {
        if (array == null || index < 0 || index >= array.Length)
            return default(T);
        return array[index];
    }

    /// <summary>
    /// Cresce o array até caber o índice.
    /// </summary>
    public static void Set<T>(ref T[] array, int index, T value) {
        if (array == null || index >= array.Length)
            System.Array.Resize(ref array, index + 1);
        array[index] = value;
    }

}
