/*
 * Text that drifts downward for a moment, then rises ever faster until it passes y = 10 and
 * destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloatingText : MonoBehaviour {

    float curSpeed;
    float initSpeed = -.2f;
    float accel = 1.0f;
    public Text targetText;
    // Use this for initialization
	void Start () {
        curSpeed = initSpeed;
	}

    // Update is called once per frame
    void Update()
    {
        // Speed starts at -0.2 and gains 1 per second. The text therefore sinks for 0.2 seconds
        // before it turns upward.
        curSpeed += Time.deltaTime * accel;
        transform.position = new Vector3(transform.position.x, transform.position.y + (Time.deltaTime * curSpeed), transform.position.z);
        if (transform.position.y > 10)
        {
            Destroy(gameObject);
        }
    }
    public void setText(string newText)
    {
        targetText.text = newText;
    }
}
