/*
 * Shows tutorial text in a UI Text; its Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialBoxController : MonoBehaviour
{
    [SerializeField] private Text text;


    private void Start()
    {

    }

    private void Update()
    {
        
    }

    /// <summary>
    /// The text reference must be assigned in the inspector before this is called.
    /// </summary>
    public void SetText(string text)
    {
        this.text.text = text;
    }
}
