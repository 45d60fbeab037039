/*
 * Damage stuns any MouseLooking on this object and makes the overlay fully opaque; OnGUI then
 * fades it out.
 */
using UnityEngine;

public class SelfDamageView : MonoBehaviour {
    public Texture2D TextureDamage;
    float hitalpha = 0;

    public void Damage() {
        if (gameObject.GetComponent<MouseLooking>())
        {
            gameObject.GetComponent<MouseLooking>().Stun(10f);
        }
        hitalpha = 1;
    }

    void OnGUI() {
        // Each call removes 1% of the remaining alpha: 1, 0.99, 0.9801.
        hitalpha += (0 - hitalpha) / 100;
        GUI.color = new Color(1, 1, 1, hitalpha);
        if (TextureDamage != null) {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), TextureDamage);
        }
    }
}
