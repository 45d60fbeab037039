/// <summary>
/// Shifts this object's local x once, on Awake, to fit Device.UIRange, then removes the component
/// so the adjustment is not repeated.
/// </summary>
public class UIFloatingElement : UnityEngine.MonoBehaviour {
    public enum UIFloatSide { Left, Right }
    public enum UIFloatType { Relative, Proportional }
    public UIFloatSide side;
    public UIFloatType type;
    float designLimit = 1.7777f;

    private void Awake() {
        AdjustPosition();
    }

    public void AdjustPosition() {
        UnityEngine.Vector3 position = transform.localPosition;
        if (type == UIFloatType.Relative) {
            float dir = (side == UIFloatSide.Left) ? -1 : 1;
            float limit = Device.UIRange * dir;
            // Moves x by UIRange minus designLimit toward the chosen side, keeping its offset from
            // that edge.
            position.x = transform.localPosition.x - designLimit * dir + limit;
        } else {
            position.x = transform.localPosition.x / designLimit * Device.UIRange;
        }

        transform.localPosition = position;
        Destroy(this);
    }
}
