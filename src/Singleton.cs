using UnityEngine;

/// <summary>
/// Instância única de cada gerente, acessada como Singleton&lt;X&gt;.ins.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

    public static T ins;

    protected void Awake() {
        ins = this as T;
    }

}
