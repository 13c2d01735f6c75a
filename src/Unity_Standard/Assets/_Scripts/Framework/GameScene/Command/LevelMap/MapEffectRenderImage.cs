/*
 * Applies a full-screen effect to the camera image according to mapEffectState. Gray renders
 * through a material built from CurShader, Wind through one built from WindShader, and Close
 * copies the image unchanged. Each material is built on first access through its property and
 * cached in its backing field. Start disables the component when the hardware lacks image-effect
 * support, which stops OnRenderImage from being called.
 */
using UnityEngine;

public class MapEffectRenderImage : MonoBehaviour {

    private Material curMaterial;

    public Material CurMaterial {
        get {
            if (curMaterial == null) {
                curMaterial = new Material(CurShader);
            }
            return curMaterial;
        }
    }

    public Material windMaterial;

    public Material WindMaterial {
        get {
            // windMaterial is public, so a material assigned in the inspector is used as is, and
            // WindShader is only read when that field is empty.
            if (windMaterial == null) {
                windMaterial = new Material(WindShader);
            }
            return windMaterial;
        }
    }

    public Shader CurShader;
    public Shader WindShader;

    public MapEffect mapEffectState;

    void Start() {
        if (!SystemInfo.supportsImageEffects) {
            enabled = false;
            return;
        }
    }

    void OnEnable() {

    }


    private void SetRandomXY() {

    }
    void OnRenderImage (RenderTexture sourceTexture, RenderTexture destTexture)
	{
        // The switch has no default, so a mapEffectState outside Gray, Close and Wind reaches no
        // Blit call.
        switch (mapEffectState)
        {

            case MapEffect.Gray:

                // Reading CurMaterial here builds the material on the first Gray frame, and later
                // frames reuse it.
                if (CurMaterial != null) {
                    Graphics.Blit(sourceTexture, destTexture, CurMaterial);
                }
                else {
                    Graphics.Blit(sourceTexture, destTexture);

                }
                break;
            case MapEffect.Close:
                Graphics.Blit(sourceTexture, destTexture);
                break;
            case MapEffect.Wind:
                if (WindMaterial != null)
                {
                    Graphics.Blit(sourceTexture, destTexture, WindMaterial);
                }
                else {
                    Graphics.Blit(sourceTexture, destTexture);

                }

                break;
        }
	}
}
