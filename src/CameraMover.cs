/*
 * Switches the map camera between two orthographic sizes and eases it toward a point at its own
 * height.
 */
using UnityEngine;

/// <summary>
/// The map camera: two zoom states and an eased move over the map at its own height.
/// </summary>
public class CameraMover : MonoBehaviour
{
    public static CameraMover _CM;

    public enum MapCamStates
    {
        DEFAULT,
        FAR
    }

    public MapCamStates state;
    public float defaultSize = 5;
    public float farSize = 10;
    public float speed = 5;
    Vector3 targetPos;
    bool moveToPos;

    void Awake()
    {
        _CM = this;
    }

    public void Turn(bool turn)
    {
        GetComponent<Camera>().enabled = turn;
    }

    public void ToggleState(MapCamStates newState)
    {
        state = newState;
        // A size of 5 for DEFAULT and 10 for FAR, which shows twice the map's height.
        GetComponent<Camera>().orthographicSize = state == MapCamStates.DEFAULT ? defaultSize : farSize;
    }

    public void SwitchMode()
    {
        ToggleState(state == MapCamStates.DEFAULT ? MapCamStates.FAR : MapCamStates.DEFAULT);
    }

    public void MoveToPos(Vector3 pos)
    {
        targetPos = pos;
        moveToPos = true;
    }

    void Update()
    {
        if (!moveToPos) return;
        // The camera keeps its own y, so only x and z follow the target.
        Vector3 target = new Vector3(targetPos.x, transform.position.y, targetPos.z);
        // Each frame covers deltaTime × speed of the remaining distance, for example 0.02 × 5 =
        // 10%, so the camera nears the target without reaching it and keeps following, because
        // moveToPos stays true.
        transform.position = Vector3.Lerp(transform.position, target, Time.deltaTime * speed);
    }
}
