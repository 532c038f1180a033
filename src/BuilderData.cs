/// <summary>
/// O que montar no caminhão: a roda e a cor do save, que o SelectWheel pode trocar para a prévia.
/// </summary>
public class BuilderData {

    public byte wheel;
    public byte color;

    public BuilderData(SaveAssetBody save) {
        wheel = save.lastWheel;
        color = save.lastColor;
    }

}
