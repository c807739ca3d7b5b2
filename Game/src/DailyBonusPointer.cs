/*
 * Tilts a pointer while 2D colliders touch it. On each contact frame the screen-space angle to the
 * other object is clamped to [minAngle, maxAngle] and applied to local z rotation when larger than
 * the current value. On exit it tweens back to 0 over 0.3 s, and a new contact kills that return
 * tween first.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DailyBonusPointer : MonoBehaviour
{

    public GameObject pointer;

    public float minAngle = 0;
    public float maxAngle = 90;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D other)
    {
        // Kills any running return rotation so it does not override the angle set by contact.
        DOTween.Kill(gameObject.transform);
        setPointAngles(other);
    }

    void OnCollisionStay2D(Collision2D other)
    {
        setPointAngles(other);
    }

    void OnCollisionExit2D(Collision2D other)
    {
        setPointAngles(other);
        // Eases back to z = 0 in 0.3 s; FastBeyond360 takes the direct rotation path.
        gameObject.transform.DORotate(new Vector3(0, 0, 0), 0.3f ,RotateMode.FastBeyond360).SetEase(Ease.InSine);
    }

    private void setPointAngles(Collision2D other)
    {
            Vector3 startPos = MainController.Instance.MainCamera.WorldToScreenPoint(gameObject.transform.position);
        Vector3 endPos = MainController.Instance.MainCamera.WorldToScreenPoint(other.gameObject.transform.position);

        float dx = (endPos.x - startPos.x) + 5;
        float dy = (startPos.y - endPos.y);

        // Atan2(dx, dy) measures from straight down on screen, since dy is start minus end. For
        // example, an object 95 px right and 100 px below gives dx 100, dy 100 and an angle of
        // 45°.
        float angle = (Mathf.Atan2(dx, dy) * Mathf.Rad2Deg);

        if (angle < minAngle)
        {
            angle = minAngle;
        }

        if (angle > maxAngle)
        {
            angle = maxAngle;
        }

        // The angle only ever increases during contact, so the pointer holds the largest tilt
        // reached until exit.
        if (gameObject.transform.localEulerAngles.z < angle)
        {
            gameObject.transform.localEulerAngles = new Vector3(
                    transform.localEulerAngles.x,
                    transform.localEulerAngles.y,
                    angle
                );
        }
    }
}
