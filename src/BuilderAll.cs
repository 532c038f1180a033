using UnityEngine;

/// <summary>
/// Monta o caminhão: o modelo da roda em cada ponto de roda e a pintura por slot.
/// </summary>
public class BuilderAll : MonoBehaviour {

    public Transform[] wheelPoints;
    public Color[] paints;
    GameObject[] wheels;
    BuilderData data;

    public void BuildData(BuilderData value) {
        data = value;
    }

    /// <summary>
    /// BuildData must come first; otherwise data is null and this throws.
    /// </summary>
    public void BuildAll() {
        GameObject wheelModel = Singleton<MnAssets>.ins.dbWheel.GetByID(data.wheel).gameObject;
        for (int i = 0; i < wheelPoints.Length; i++) {
            // Old wheels are destroyed first, so rebuilding does not stack models.
            if (ArrayEx.Get<GameObject>(wheels, i))
                Destroy(wheels[i]);
            GameObject wheel = (GameObject) Instantiate(wheelModel, wheelPoints[i].position, wheelPoints[i].rotation);
            wheel.transform.SetParent(wheelPoints[i]);
            wheel.transform.Reset();
            ArrayEx.Set<GameObject>(ref wheels, i, wheel);
        }
        // Only slot 0 gets the saved color.
        BuildPaint(0, (Singleton<MnAssets>.ins.dbColor.GetByID(data.color) as AssetColor).color);
    }

    public void BuildPaint(int slot, Color color) {
        ArrayEx.Set<Color>(ref paints, slot, color);
    }

}
