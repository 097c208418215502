/*
 * Menu buttons: GO hands over to the key's pre-run setup, and Rocket shows the rocket panel.
 */
using UnityEngine;

public class IntroMenu : MonoBehaviour
{
    public static IntroMenu _IM;
    public Transform canvas;
    public GameObject rocketPanel;

    void Awake()
    {
        _IM = this;
    }

    public void GOButton()
    {
        Intro_Key._IK.SetPreRun();
    }

    public void RocketButton()
    {
        rocketPanel.SetActive(true);
    }
}
