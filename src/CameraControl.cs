/*
 * Lets the player zoom an orthographic camera with the scroll wheel and pan it with the arrow
 * keys. Each frame it zooms first and then pans, with speeds read from GlobalSettings. Start
 * records the starting size and position, and these bound how far zoom and pan may go.
 * CenterAndZoomToTable moves the view onto the table and makes that spot the new pan reference,
 * while the zoom bounds stay on the size recorded in Start.
 */
using UnityEngine;

/// <summary>
/// Controls for zooming in or out on the table using the mouse wheel. The arrow keys pan the camera around
/// </summary>
public class CameraControl : MonoBehaviour
{
    public Camera camera;
    public float originalCameraSize;
    private Vector3 originalCameraPosition;
    // Start is called before the first frame update
    void Start()
    {
        originalCameraSize = camera.orthographicSize;
        originalCameraPosition = camera.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        UpdateZoom();
        UpdatePan();
    }

    void UpdatePan()
    {
        Vector3 mousePosition = Input.mousePosition;

        Vector3 cameraMovement = new Vector3(0, 0, 0);

        // Scaled by frame time so the pan rate is in units per second, whatever the frame rate.
        float cameraMovementSpeed = GlobalSettings.instance.PanSpeed * Time.deltaTime;

        // Each bound is checked against the position before this frame's step, so the camera may
        // end just past it. Up stops beyond twice the reference y, down below y 0, left below x 0,
        // and right beyond 1.5 times the reference x.
        if (Input.GetKey(KeyCode.UpArrow) && camera.transform.position.y <= originalCameraPosition.y * 2)
        {
            cameraMovement += new Vector3(0, cameraMovementSpeed, 0);
        }
        if (Input.GetKey(KeyCode.DownArrow) && camera.transform.position.y >= 0)
        {
            cameraMovement += new Vector3(0, -1 * cameraMovementSpeed, 0);
        }
        if (Input.GetKey(KeyCode.LeftArrow) && camera.transform.position.x >= 0)
        {
            cameraMovement += new Vector3(-1 * cameraMovementSpeed, 0, 0);
        }
        if (Input.GetKey(KeyCode.RightArrow) && camera.transform.position.x <= originalCameraPosition.x * 1.5)
        {
            cameraMovement += new Vector3(cameraMovementSpeed, 0, 0);
        }
        camera.transform.position += cameraMovement;
    }

    void UpdateZoom()
    {
        float scrollAmount = Input.mouseScrollDelta.y;

        // Negated so scrolling up (positive delta) shrinks the orthographic size, which zooms in.
        float zoomAmount = GlobalSettings.instance.ZoomSpeed * scrollAmount * -1;

        // With a starting size of 9, zooming in stops once the size reaches 3 and zooming out once
        // it reaches 27.
        if (camera.orthographicSize <= originalCameraSize / 3f && zoomAmount < 0)
        {
            zoomAmount = 0;
        }

        if (camera.orthographicSize >= originalCameraSize * 3 &&  zoomAmount > 0)
        {
            zoomAmount = 0;
        }
        



        camera.orthographicSize = camera.orthographicSize + zoomAmount;
    }

    public void CenterAndZoomToTable()
    {
        CenterCamera();
        ZoomToTable();
        // Resetting the pan reference here makes the pan limits relative to the centered table.
        originalCameraPosition = camera.transform.position;
    }

    public void CenterCamera()
    {

        // The camera x is the sum of the two width offsets: a width of 10 and an xOffset of 1 give
        // 5 + 3.45 = 8.45.
        float widthOffset1 = GlobalSettings.instance.tableWidth * GlobalSettings.instance.xOffset / 2f;
        float widthOffset2 = GlobalSettings.instance.tableWidth * GlobalSettings.instance.xOffset / 2.9f;

        float heightOffset = (GlobalSettings.instance.tableHeight * GlobalSettings.instance.yOffset) / 2;

        Vector3 newCameraPosition = new Vector3(widthOffset1 + widthOffset2, heightOffset, transform.position.z);

        if (GlobalSettings.instance.DebugMode)
            Debug.Log("Camera Position: " + transform.position);

        // Moves this component's own transform, whereas panning moves camera.transform.
        transform.position = newCameraPosition;

        if (GlobalSettings.instance.DebugMode)
            Debug.Log("Camera Position: " + transform.position);
    }

    public void ZoomToTable()
    {
        // Orthographic size is half the visible height, so the view spans 2 × tableHeight
        // vertically.
        camera.orthographicSize = GlobalSettings.instance.tableHeight;
    }
}
