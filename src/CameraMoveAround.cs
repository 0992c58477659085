/*
 * Orbits the camera around a target while the right mouse button is held, and stops responding
 * once Stone1 reports game over.
 */
using UnityEngine;


public class CameraMoveAround : MonoBehaviour
{

    [SerializeField] private float _mouseSensitivity = 3f;
    [SerializeField] private float _distanceFromTarget = 20f;

    private float _rotationY;
    private float _rotationX;
    private Vector3 _currenRotation;
    private Vector3 _smoothVelocity = Vector3.zero;
    [SerializeField] private float _smoothTime = 0.2f;
    [SerializeField] private Transform _target;

    // Update is called once per frame
    void Update()
    {
        if (Stone1.GameOver)
        {
            return;
        }
        if (Input.GetMouseButton(1))
        {
            var mouseXInput = Input.GetAxis("Mouse X");
            var mouseYInput = Input.GetAxis("Mouse Y");

            _rotationY += mouseXInput * _mouseSensitivity;
            _rotationX += mouseYInput * _mouseSensitivity;

            // Pitch is held between 30 and 40 degrees, so vertical drag only tilts within that
            // band; yaw has no limit.
            _rotationX = Mathf.Clamp(_rotationX, 30f, 40f);

            var targetrotation = new Vector3(_rotationX, _rotationY);

            // Easing only advances while the button is held, so releasing mid-drag leaves the
            // camera partway to its target angle.
            _currenRotation = Vector3.SmoothDamp(_currenRotation, targetrotation, ref _smoothVelocity, _smoothTime);

            transform.localEulerAngles = _currenRotation;
            // Stepping back along the new forward keeps the target centred at the set distance.
            transform.position = _target.position - (transform.forward) * _distanceFromTarget;
        }

    }
}
