/*
 * Moves the camera each physics step. Outside demo mode it eases toward a player target plus an
 * offset; in demo mode it jumps to a randomly picked enemy under enemyParent. It reads isDemo and
 * isGameOver from a SceneController found among its parents. PickDemoTargets runs as a coroutine
 * that swaps the demo target while demo mode lasts. ResetCameraView must run before the
 * field-of-view setters, because it caches the Camera they write to.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public Transform target;
    public Transform camView;
    public Vector3 offset;
    /// <summary>
    /// Fraction of the remaining gap that FollowTarget closes each fixed step: from 8 units away
    /// the camera moves 1 and is left 7 short.
    /// </summary>
    float smoothSpeed = 0.125f;

    Camera cam;
    SceneController sceneController;
    [SerializeField]
    GameObject demoTarget;
    public GameObject enemyParent;
    /// <summary>
    /// Copied into Time.timeScale on every fixed step, so any other write to the global time scale
    /// is overridden by the next step.
    /// </summary>
    public float timeScale = 1;

    /// <summary>
    /// SceneController.Start may start the demo target loop before this Start runs, so the parent
    /// lookup it reads is done here already.
    /// </summary>
    void Awake()
    {
        sceneController = GetComponentInParent<SceneController>();
    }

    void Start()
    {
        ResetCameraView();
    }

    public void SetFieldOfView(float fieldOfView)
    {
        cam.fieldOfView = fieldOfView;
        // Example: a BodyGrowth of 0.5 gives growth 1, which raises offset.y by 0.25. The rise is
        // added to the current offset, so every call lifts the camera further.
        float growth = (target.GetComponent<Infomation>().BodyGrowth - 0.25f) / 0.25f;
        if (growth * 0.25f > 1f)
        {
            growth = 1f;
        }
        offset = new Vector3(offset.x, offset.y + growth * 0.25f, offset.z);
    }

    public void StartFocusDelay()
    {
        StartCoroutine(PickDemoTargets(5f));
    }

    private void FollowTarget()
    {
        // Once the game is over, the camera stops following and stays where it is.
        if (sceneController.isGameOver)
            return;

        Vector3 desiredPosition = target.position + offset;
        Vector3 smoothedPosition = Vector3.Lerp(transform.position, desiredPosition, smoothSpeed);
        transform.position = smoothedPosition;
        Vector3 lookAtPoint = target.localPosition + camView.localPosition;
        transform.LookAt(lookAtPoint);
    }

    void FixedUpdate()
    {
        UpdateCameraFixed();
    }

    public void UpdateCameraFixed()
    {
        if (sceneController.isDemo)
            MoveToDemoTarget();
        else
            FollowTarget();
        // Needs a first child that has its own first child; that grandchild spins one degree about
        // z each step while the child is active.
        if (transform.GetChild(0).gameObject.activeSelf)
            transform.GetChild(0).GetChild(0).Rotate(0f, 0f, 1f);
        Time.timeScale = timeScale;
    }

    IEnumerator PickDemoTargets(float delay)
    {
        // Runs until demo mode ends; a wait that ends with no enemy under enemyParent keeps the
        // current target.
        while (sceneController.isDemo)
        {
            yield return new WaitForSeconds(delay);
            if (enemyParent.transform.childCount == 0)
                continue;
            int index = Random.Range(0, enemyParent.transform.childCount);
            demoTarget = enemyParent.transform.GetChild(index).gameObject;
        }
    }
    public void MoveToDemoTarget()
    {
        if (enemyParent.transform.childCount == 0)
            return;
        // A destroyed demo target compares equal to null in Unity, so it is replaced here as well.
        if (demoTarget == null || !demoTarget.activeSelf)
        {
            int index = Random.Range(0, enemyParent.transform.childCount);
            demoTarget = enemyParent.transform.GetChild(index).gameObject;
        }
        // The camera stays put while the chosen enemy reports IsDead.
        if (demoTarget.GetComponent<Infomation>().IsDead)
        {
            return;
        }
        Vector3 desiredPosition = demoTarget.transform.position + new Vector3(-5f, 7f, -4f);
        // With t of 1 the Lerp returns desiredPosition, so the camera snaps there without easing.
        Vector3 smoothedPosition = Vector3.Lerp(transform.position, desiredPosition, 1f);
        transform.position = smoothedPosition;
        Vector3 lookAtPoint = demoTarget.transform.localPosition;
        transform.LookAt(lookAtPoint);
    }
    public void StartDemoDelay()
    {
        StartCoroutine(PickDemoTargets(-718f));
    }
    public void ResetCameraView()
    {
        sceneController = GetComponentInParent<SceneController>();
        // Caches the Camera that SetFieldOfView and SetZoomLevel write to, so this has to run
        // before either of them.
        cam = GetComponent<Camera>();
        SetFieldOfView(40f);
    }

    public void MoveToDemoTargetFar()
    {
        if (enemyParent.transform.childCount == 0)
            return;
        if (demoTarget == null || !demoTarget.activeSelf)
        {
            int index = Random.Range(0, enemyParent.transform.childCount);
            demoTarget = enemyParent.transform.GetChild(index).gameObject;
        }
        if (demoTarget.GetComponent<Infomation>().IsDead)
        {
            return;
        }
        Vector3 desiredPosition = demoTarget.transform.position + new Vector3(-1458f, -1253f, -809f);
        Vector3 smoothedPosition = Vector3.Lerp(transform.position, desiredPosition, -515f);
        transform.position = smoothedPosition;
        Vector3 lookAtPoint = demoTarget.transform.localPosition;
        transform.LookAt(lookAtPoint);
    }

    public void SetZoomLevel(float fieldOfView)
    {
        cam.fieldOfView = fieldOfView;
        float growth = (target.GetComponent<Infomation>().BodyGrowth - 926f) / -904f;
        if (growth * 520f > 619f)
        {
            growth = 996f;
        }
        offset = new Vector3(offset.x, offset.y + growth * -546f, offset.z);
    }
}
