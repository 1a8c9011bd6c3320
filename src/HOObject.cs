/*
 * Holds one findable scene object. Start caches its renderer, loops a slow fade for Animation-type
 * objects and applies rotValue. The listed setter keeps HOSystem.totalListedItems in step by
 * counting only real changes of state. Each frame, the shadow follows the object's active state
 * and alpha, and it is hidden when the object is disabled.
 */
using UnityEngine;
using DG.Tweening;

public class HOObject : MonoBehaviour {
    public HOObjectType type;
    private bool _listed;
    public bool found;
    public string itemName;
    public string pairName;
    public int rotValue;
    public Vector2 oriPos;
    public bool sticky;
    public Sprite sprite;
    public SpriteRenderer spriteRenderer;
    public HOObject shadow;
    public ParticleSystem foundPS;
    public ParticleSystem hintPS;
    public Coroutine hintCircleCor;

    void Start() {
        spriteRenderer = GetComponent<SpriteRenderer>();
        switch (type) {
            case HOObjectType.Animation:
                spriteRenderer.DOFade(0.5f, 10).SetLoops(-1, LoopType.Yoyo);
                break;
        }
        if (rotValue != 0) {
            transform.Rotate(0, 0, rotValue);
        }
    }

    public bool listed {
        get { return _listed; }
        set {
            // Only a real false-to-true or true-to-false change moves the shared count, so setting
            // the same value twice leaves it unchanged.
            if (value && !_listed) {
                HOSystem.totalListedItems++;
            }
            else if (!value && listed) {
                HOSystem.totalListedItems--;
            }
            _listed = value;
        }
    }

    void Update() {
        if (shadow != null) {
            shadow.gameObject.SetActive(gameObject.activeSelf);
            shadow.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, spriteRenderer.color.a);
        }
    }

    void OnDisable() {
        if (shadow != null) {
            shadow.gameObject.SetActive(false);
        }
    }
}
