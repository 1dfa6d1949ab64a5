/*
 * Hides its panel, calls GOD.Slumber, then plays a blip.
 */
using UnityEngine;

public class Slumber : MonoBehaviour {
    public GameObject currentObject;
    public void slumber()
    {
        currentObject.SetActive(false);
        GOD.Slumber();
        AudiController.playBlip();
    }
}
