using UnityEngine;

/// <summary>
/// Efeitos do caminhão; a garagem só guarda a referência.
/// </summary>
public class EffectsBody : MonoBehaviour {

}
