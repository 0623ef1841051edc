using UnityEngine;

/// <summary>
/// Lets the object be removed by calling a public method.
/// </summary>
public class PaperScript : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void destroy()
    {
        Destroy(this.gameObject);
    }
}
