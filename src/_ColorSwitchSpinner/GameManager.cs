/*
 * Runs the game's state machine as a scene-level singleton. Start sets up the recovery allowance,
 * the frame rate and the score, then calls PrepareGame. While the component is enabled, a
 * PlayerDied event from PlayerController calls Die. Die either pauses at PreGameOver so a rewarded
 * ad can grant a recovery, or ends the round through GameOver. RestartGame sets a static flag and
 * reloads the active scene, so the next instance's PrepareGame starts play at once and skips the
 * menu.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace _ColorSwitchSpinner
{
    public class GameManager : MonoBehaviour
    {
        [HeaderAttribute("Current game state")]
        [SerializeField] private GameState _gameState;
        /// <summary>
        /// Static, so the count survives the scene reloads done by RestartGame.
        /// </summary>
        private static int _gameCount;
    
        public static event Action<GameState, GameState> GameStateChanged;
        public static GameManager Instance { get; private set; }
        /// <summary>
        /// Static so it outlives the reload: it is set before the scene reloads and read by the new
        /// instance in PrepareGame.
        /// </summary>
        private static bool isRestart = false;
        [HideInInspector]
        public int recoveryCount;

        [HeaderAttribute("Set the target frame rate for this game")]
        [Tooltip("Use 60 for games requiring smooth quick motion, set -1 to use platform default frame rate")]
        public int targetFrameRate = 30;

        [HeaderAttribute("Gameplay Config")]
        [Range(0, 1)]
        public float coinFrequency = 0.1f; // how often to spawn coins

        public int coinEarn = 1;
        public int bigObstacleScore = 4;
        public int smallObstacleScore = 1;
        public int mediumLevelScore = 10;
        public int hardLevelScore = 15;
        public int hardLevelScore2 = 47;
        public int hardLevelScore3 = 51;
        public int hardLevelScore4 = 60;
        public int hardLevelScore5 = 64;
        public int hardLevelScore6 = 80;
        public int hardLevelScore7 = 83;
        public int hardLevelScore8 = 95;
        public int hardLevelScore9 = 99;
        public int hardLevelScore10 = 110;
        public int hardLevelScore11 = 114;
        public int hardLevelScore12 = 125;
        public int hardLevelScore13 = 129;
        public int hardLevelScore14 = 145;
        public int hardLevelScore15 = 149;
        public int hardLevelScore16 = 165;
        public int hardLevelScore17 = 169;
        public int hardLevelScore18 = 185;
        public int hardLevelScore19 = 189;
        public int hardLevelScore20 = 200;
        public int hardLevelScore21 = 204;
        public int hardLevelScore22 = 225;
        public int hardLevelScore23 = 229;
        public int hardLevelScore24 = 245;
        public int hardLevelScore25 = 249;
        public int hardLevelScore26 = 265;
        public int hardLevelScore27 = 269;
        public int hardLevelScore28 = 295;
        public int hardLevelScore29 = 299;
        public float spacingBetweenObstacle = 5f;

        public int numberRecovery = 1;
        private bool infiniteRecovery;
        public LevelUpStyle mediumLevelTyle;
        public LevelUpStyle hardLevelType;
        [HideInInspector]
        public string messageResume = "Do you want to unlock this character?";

        public Animator MenuAnimator;
        public GameObject menuObject;

        public float radius; // how far from the center is the player
        public float playerRotateSpeed;
        public float obstacleMoveDownSpeed;

        [HeaderAttribute("Object References")]
        public PlayerController playerController;
        public Material trailMaterial;

        private void OnEnable()
        {
            PlayerController.PlayerDied += Die;
        }

        private void OnDisable()
        {
            PlayerController.PlayerDied -= Die;
        }

        private void Awake()
        {
            if (GameManager.Instance == null)
            {
                GameManager.Instance = this;
            }
            else
            {
                DestroyImmediate(GameManager.Instance.gameObject);
                GameManager.Instance = this;
            }
        }

        private void OnDestroy()
        {
            // Only the current singleton clears the reference, so destroying a stale copy never
            // wipes a newer Instance.
            if (GameManager.Instance == this)
            {
                GameManager.Instance = null;
            }
        }

        private void Start()
        {
            // A negative numberRecovery means unlimited recoveries. recoveryCount is then left
            // alone and may go below zero as Die decrements it, while infiniteRecovery keeps the
            // recovery branch open.
            if (numberRecovery < 0)
            {
                infiniteRecovery = true;
            }
            else
            {
                recoveryCount = numberRecovery;
            }

            

            Application.targetFrameRate = targetFrameRate;
            // The score is reset before PrepareGame, because on a restart PrepareGame goes
            // straight into StartGame.
            ScoreManager.Instance.Reset();
            PrepareGame();
        }


        void Update()
        {

        }

        void PlayerController_PlayerDied()
        {
            GameOver();
        }

        public GameState GameState
        {
            get
            {
                return _gameState;
            }
            private set
            {
                // Listeners are called only on a real change, with the new state first and the old
                // state second.
                if (value != _gameState)
                {
                    GameState oldState = _gameState;
                    _gameState = value;

                    if (GameStateChanged != null)
                    {
                        GameStateChanged(_gameState, oldState);
                    }
                }
            }
        }

        public void PrepareGame()
        {
            GameState = GameState.Prepare;
            if (isRestart)
            {

                // The flag is cleared before starting, so a later plain scene load shows the menu
                // again.
                isRestart = false;
                StartGame();
                return;
            }

        }

        public void StartGame()
        {
            // Switches to the looping background music when one is assigned. It also stops the
            // menu animator and deactivates, then destroys, the menu object.
            GameState = GameState.Playing;

            SoundManager.Instance.StopMenuMusic();
            if (SoundManager.Instance.background != null)
                SoundManager.Instance.PlayMusic(SoundManager.Instance.background, true);

            SoundManager.Instance.StopMenuMusic();
            if (MenuAnimator != null)
                MenuAnimator.gameObject.GetComponent<Animator>().enabled = false;
            if (menuObject != null)
                menuObject.SetActive(false);

            if (menuObject != null)
                GameObject.Destroy(menuObject);


        }

        public void Die()
        {
            // A recovery needs premium features to be on and a rewarded ad ready to show.
            bool rewardedAdReady = IsPremiumFeaturesEnabled() && AdDisplayer.Instance.CanShowRewardedAd();


            // Example: with numberRecovery 1, the first death with an ad ready consumes the
            // recovery and stops at PreGameOver. The second death falls through to GameOver.
            if (recoveryCount > 0 || infiniteRecovery)
            {
                if (rewardedAdReady)
                {
                    recoveryCount--;
                    if (SoundManager.Instance.background != null)
                    {
                        SoundManager.Instance.StopMusic();
                    }
                    if (!SoundManager.Instance.soundStoped)
                    {
                        SoundManager.Instance.PlayCMon(SoundManager.Instance.cMon);
                    }
                    // Returns without calling GameOver, so GameCount is not incremented for a
                    // death that can still be recovered.
                    GameState = GameState.PreGameOver;
                    return;
                }

            }

            // Both death paths stop the background music and play the cMon clip unless sound has
            // been stopped.
            if (SoundManager.Instance.background != null)
            {
                SoundManager.Instance.StopMusic();
            }
            if (!SoundManager.Instance.soundStoped)
            {
                SoundManager.Instance.PlayCMon(SoundManager.Instance.cMon);
            }

            GameOver();

        }

        public void GameOver()
        {
            GameState = GameState.GameOver;
            // Counts only games that actually reach GameOver.
            GameCount++;
        }

        public static int GameCount {

            get
            {
                return _gameCount;
            }
            private set
            {
                _gameCount = value;
            }
        }

        public void RestartGame(float delay = 0f)
        {
            isRestart = true;
            // The flag is set before the delay, so the reloaded scene's GameManager starts play
            // directly.
            StartCoroutine(CRRestartGame(delay));
        }

        IEnumerator CRRestartGame(float delay = 0f)
        {
            // WaitForSeconds uses scaled time, so a time scale of zero would hold the reload. A
            // delay of 0 reloads on the next frame.
            yield return new WaitForSeconds(delay);
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }

        public void HidePlayer()
        {
            // Both player toggles do nothing when no PlayerController is assigned.
            if (playerController != null)
            {
                playerController.gameObject.SetActive(false);
            }
        }

        public void ShowPlayer()
        {
            if (playerController != null)
            {
                playerController.gameObject.SetActive(true);
            }
        }
        bool IsPremiumFeaturesEnabled()
        {
            // A missing PremiumFeaturesManager counts as premium disabled, so no recovery is
            // offered.
            return (PremiumFeaturesManager.Instance != null && PremiumFeaturesManager.Instance.enablePremiumFeatures);
        }
    }
}
