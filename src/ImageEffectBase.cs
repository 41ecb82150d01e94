using UnityEngine;

[RequireComponent (typeof(Camera))]
[AddComponentMenu("")]
public class ImageEffectBase : MonoBehaviour {
	public Shader shader;
	private Material m_Material;
	// Called when start
	protected virtual void Start()
	{
        // Disable if we don't support image effects
        if (!SystemInfo.supportsImageEffects)
        {
            enabled = false;
            return;
        }

        // Disable the image effect if there is no shader or it can't
        // run on the users graphics card
        if (!shader || !shader.isSupported)
            enabled = false;
	}


	protected Material material
	{
		get {
			// Built lazily on first use. HideAndDontSave keeps it out of the scene and its saved
			// file, so OnDisable must destroy it.
			if (m_Material == null) {
				m_Material = new Material(shader);
				m_Material.hideFlags = HideFlags.HideAndDontSave;	
			}
			return m_Material; 
		}
	}

	protected virtual void OnDisable() {
		if(m_Material) {
			// DestroyImmediate also works in edit mode, where Destroy is not allowed; the next
			// access rebuilds the material.
			DestroyImmediate(m_Material);
		}
	}
}
