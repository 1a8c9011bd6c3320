/*
 * Links a found item with its shadow. Whichever of the two is set second copies the shadow into
 * the item and matches the shadow's active state to the item's.
 */
using UnityEngine;

public class HOItemPair {
    private HOObject _item;
    private HOObject _shadow;

    public HOItemPair() {
        _item = null;
        _shadow = null;
    }

    public HOObject item {
        get { return _item; }
        set {
            _item = value;
            AssignReference();
        }
    }

    public HOObject shadow {
        get { return _shadow; }
        set {
            _shadow = value;
            AssignReference();
        }
    }

    private void AssignReference() {
        if (_item && _shadow) {
            _item.shadow = shadow;
            _shadow.gameObject.SetActive(_item.gameObject.activeSelf);
        }
    }
}
