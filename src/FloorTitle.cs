using UnityEngine;
using UnityEngine.UI;

public class FloorTitle : MonoBehaviour
{
    [SerializeField]
    private Text textField;
    // Update is called once per frame
    void Update()
    {
        // Rounds the same way as Level.FloorAt, so y 14.9 reads Floor 1 and y 15 reads Floor 2.
        textField.text = "Floor " + (int)(Mathf.Round(transform.position.y / 10f));
    }
}
