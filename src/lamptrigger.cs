using UnityEngine;

/// <summary>
/// Called from outside to play the lamp-fall and table-shake animations together.
/// </summary>
public class lamptrigger : MonoBehaviour
{
    public GameObject lamp;
    public GameObject table;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void playAnim()
    {
        lamp.GetComponent<Animator>().Play("fallinglamp");
        table.GetComponent<Animator>().Play("vibratingtable");
    }
}
