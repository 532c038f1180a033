/// <summary>
/// Roda: o gameObject é o modelo; spriteName é o ícone do botão.
/// </summary>
public class AssetWheel : AssetMain {

    public int price;
    public string spriteName;

}
