/*
 * Spins its object about the local Z axis once StartDelay arms it. The spin pauses while the game
 * is in PreGameOver and resumes on Playing. GameManager state events are subscribed only while the
 * component is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace _ColorSwitchSpinner {
    public class RotateObject : MonoBehaviour {

        public bool isRotate;
        public float rotateSpeed = 90.0f;

        public bool isPlaying = true;

        private void OnEnable () {
            GameManager.GameStateChanged += OnGameStateChange;
        }

        private void OnDisable () {
            GameManager.GameStateChanged -= OnGameStateChange;
        }

        void OnGameStateChange (GameState newState, GameState oldState) {
            if (newState == GameState.PreGameOver) {
                isPlaying = false;
            } else if (newState == GameState.Playing) {
                isPlaying = true;
            }
        }

        // Use this for initialization
        void Start () {

        }

        public void StartDelay () {
            StartCoroutine (DelayRotate ());

        }

        /// <summary>
        /// Rotation starts 0.1 s after StartDelay. Calling StartDelay again just starts another
        /// coroutine that sets the same flag.
        /// </summary>
        IEnumerator DelayRotate () {
            yield return new WaitForSeconds (0.1f);
            isRotate = true;
        }

        // Update is called once per frame
        void Update () {
            if (transform.lossyScale != Vector3.one) {
                Debug.Break ();
                Vector3 v = transform.localScale;
                // The ratio comes from the world X scale alone. For example, a lossy X of 2 with a
                // local scale of 1 gives a local scale of 0.5.
                float ratio = Vector3.one.x / transform.lossyScale.x;
                v *= ratio;
                transform.localScale = v;
            }
            if (isRotate && isPlaying) {
                // Scaling by deltaTime keeps the speed independent of frame rate: 90 at 60 fps
                // turns 1.5 degrees per frame.
                transform.Rotate (Vector3.forward * rotateSpeed *
                Time.deltaTime, Space.Self);
            }
        }
    }
}
