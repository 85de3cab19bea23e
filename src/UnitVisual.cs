/*
 * Animates one unit on the board with DOTween: shakes, one-tile moves, port rotations, a drawn
 * movement path, the health bar and the AP label. Each shake or move calls
 * Command.CommandExecutionComplete when it finishes, so command steps can wait on it; rotations do
 * not. Rotations and moves share state: while a rotation runs, further rotations and moves wait in
 * queues, and Update releases one queued move per frame once no rotation is waiting.
 * unitGameObjectsByID maps a unit's uniqueID to its GameObject.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Contains the visuals related to UnitLogics
/// These visuals include:
/// - Different sprites depending on the UnitSOAsset.type
/// - Visual animations
/// </summary>
public class UnitVisual : MonoBehaviour
{
    public static Dictionary<int, GameObject> unitGameObjectsByID = new Dictionary<int, GameObject>();

    [SerializeField] private TextMeshProUGUI actionPointsText;
    [SerializeField] private GameObject selectionGO;

    // -------Animation-------
    // --DrawPath--
    [SerializeField] private LineRenderer lineRenderer;
    private GameObject target;
    // ---HealthBar----
    public Image healthBarImage;
    /// <summary>
    /// The full bar size is read in Start. UpdateHealth scales its width, so 3 of 5 HP on a bar 100
    /// wide gives a width of 60.
    /// </summary>
    private Vector2 healthBarSize;
    private Queue<bool> rotateAnimations = new Queue<bool>();

    /// <summary>
    /// The two queues form pairs: each source and destination is enqueued and dequeued together, so
    /// they stay matched.
    /// </summary>
    private Queue<GameObject> moveAnimationSource = new Queue<GameObject>();
    private Queue<GameObject> moveAnimationDestination = new Queue<GameObject>();

    private Queue<float> shakeAnimationQueue = new Queue<float>();

    private bool isRotating = false;
    private bool isShaking = false;

    // Start is called before the first frame update
    void Start()
    {
        healthBarSize = healthBarImage.rectTransform.sizeDelta;
    }

    // Update is called once per frame
    void Update()
    {
        // A move released while a rotation is still playing gets queued again by MoveUnitOneTile.
        if (rotateAnimations.Count == 0 && moveAnimationSource.Count != 0)
        {
            MoveUnitOneTile(moveAnimationSource.Dequeue(), moveAnimationDestination.Dequeue());
        }
    }

    /// <summary>
    /// Reduces the current unit's based on the current HP
    /// </summary>
    /// <param name="currentHP">current HP of unit</param>
    /// <param name="maxHP">HP of the full bar</param>
    public void UpdateHealth(int currentHP, int maxHP)
    {
        //reduce len
        healthBarImage.rectTransform.sizeDelta = new Vector2(healthBarSize.x * (currentHP / (float)maxHP), healthBarSize.y);
    }

    //UnitLogic on UnitLogic collision callback
    public void ShakeWithOther(float duration, UnitVisual other)
    {
        Sequence mySequence = DOTween.Sequence();

        // Both units shake from time 0 with strength 1, vibrato 10, randomness 90 and fade-out, so
        // a single completion covers both.
        mySequence.Insert(0, transform.DOShakeScale(duration, 1, 10, 90, true));
        mySequence.Insert(0, other.transform.DOShakeScale(duration, 1, 10, 90, true));

        

        mySequence.OnComplete(() =>
        {
            Command.CommandExecutionComplete();
            
        });

        mySequence.Play();
    }

    public void ShakeSelf(float duration)
    {
        Sequence mySequence = DOTween.Sequence();

        mySequence.Insert(0, transform.DOShakeScale(duration, 1, 10, 90, true));

        mySequence.OnComplete(() =>
        {
            Command.CommandExecutionComplete();

        });

        mySequence.Play();
    }

    public void MoveUnitOneTile(GameObject current, GameObject destination)
    {
        // A move started during a rotation is deferred, so the unit does not travel while its
        // ports are turning.
        if (isRotating)
        {
            moveAnimationSource.Enqueue(current);
            moveAnimationDestination.Enqueue(destination);
            return;
        }

        Vector3 finalPos = destination.transform.position;
        // Each one-tile step takes 0.8 seconds.
        transform.DOMove(finalPos, .8f).OnComplete(() =>
        {
            Command.CommandExecutionComplete();
        });
    }

    public void DrawMovementPath(List<GameObject> path)
    {
        DrawPath(path);
    }

    private void DrawPath(List<GameObject> currentPath)
    {
        if (currentPath != null)
        {
            lineRenderer.positionCount = currentPath.Count;
            // The first point is the unit's own position, not the path's first entry, and the
            // -0.05 z offset draws the line in front. The path needs at least one entry.
            lineRenderer.SetPosition(0, transform.position + new Vector3(0, 0, -.05f));
            int i = 1;
            for (; i < currentPath.Count; i++)
            {
                Vector3 vec = currentPath[i].transform.position + new Vector3(0, 0, -.05f);
                lineRenderer.SetPosition(i, vec);
            }
            // After the loop, i equals Count, so this is the last tile, where the click target is
            // spawned.
            var tileTransform = currentPath[i - 1].gameObject.transform;
            target = Instantiate(GlobalSettings.instance.targetClickVisual, tileTransform.position, Quaternion.identity);
            TargetClickVisual v = target.GetComponent<TargetClickVisual>();

            lineRenderer.startWidth = .2f;
            lineRenderer.endWidth = .2f;
            lineRenderer.enabled = true;
            var fade = new Color(0, .9f, .1f, 0);
            var color = target.gameObject.GetComponent<SpriteRenderer>().color;

            lineRenderer.startColor = color;
            lineRenderer.endColor = fade;


            // The line and the target fade over 0.3 seconds per path entry: a 4-entry path fades
            // out and removes its target after 1.2 seconds.
            lineRenderer.DOColor(new Color2(color, color), new Color2(fade, fade), currentPath.Count * .3f);
            
            v.DestroyTarget(currentPath.Count * .3f);
        }
    }

    public void SetSelectionActive(bool active)
    {
        selectionGO.SetActive(active);
    }

    public void SetActionPointText(int value)
    {
        Debug.Log("Setting UNITs AP to " + value);
        actionPointsText.text = value.ToString();
    }

    public void rotations(bool clockwise, List<GameObject> portGOs)
    {
        // Rotations requested while one is playing are queued and then played in order from the
        // completion callback.
        if (isRotating)
        {
            rotateAnimations.Enqueue(clockwise);
            return;
        }
        isRotating = true;

        //cell copy of the transform
        GameObject cellTransformCopy = new GameObject();
        // Ports are parented to a temporary copy of the unit's transform, so they turn around the
        // unit's center without rotating the unit itself.
        cellTransformCopy.transform.position = this.transform.position;
        cellTransformCopy.transform.rotation = this.transform.rotation;

        Sequence mySequence = DOTween.Sequence();

        foreach (GameObject portGO in portGOs)
        {
            portGO.transform.parent = cellTransformCopy.transform;
        }

        Vector3 currRotation = cellTransformCopy.transform.rotation.eulerAngles;
        if (clockwise)
        {
            // Clockwise lowers z by 60 degrees, so six steps make a full turn.
            currRotation.z -= 60;
        }
        else
        {
            currRotation.z += 60;
        }

        // rotate
        mySequence.Append(cellTransformCopy.transform.DORotate(currRotation, 0.5f, RotateMode.Fast));

        mySequence.PlayForward();
        mySequence.OnComplete(() =>
        {
        foreach (GameObject portGO in portGOs)
            {
                // Assigning parent keeps the world pose, so each port keeps its new angle when it
                // returns to the unit.
                portGO.transform.parent = null;
                portGO.transform.parent = this.transform;
            }
            Destroy(cellTransformCopy);
            // Cleared before the next queued rotation starts; otherwise that call would only queue
            // itself again.
            isRotating = false;


            if (rotateAnimations.Count != 0)
            {
                rotations(rotateAnimations.Dequeue(), portGOs);
            }
        });
    }
}
