/*
 * Show and Hide switch this component's own GameObject on and off through SetActive.
 */
using UnityEngine;

public class ShowObject : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
    void Start()
    {
    }

    void Update()
    {
    }
}
