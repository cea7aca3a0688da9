/*
 * Plays the user's win payout: a looping gold fountain, a counter, and a looping sound that fades
 * and stops once the counter finishes.
 */
using UnityEngine;

public class WinnerPayoutMgr : MonoBehaviour
{
    public ParticleSystem goldFountain;
    public CounterDisplay winCounter;
    protected HCSound payoutSound;
    protected float goldStoppedSince;

    void Start()
    {
        Hide();
    }

    void Update()
    {
        // Time counts only after the loop is off. The next check turns the loop off once the
        // counter is done, so counting starts the frame after.
        if (!goldFountain.loop && winCounter.gameObject.activeSelf && winCounter.isDone)
            goldStoppedSince += Time.deltaTime;

        if (goldFountain.loop && winCounter.gameObject.activeSelf && winCounter.isDone)
            goldFountain.loop = false;

        if (payoutSound != null && !goldFountain.loop)
        {
            // After the fountain stops, 1/seconds capped at 1 is passed to ReduceVolume, for
            // example 0.5 after 2 s. After 3 s the sound is stopped.
            if (goldStoppedSince > 3f)
            {
                payoutSound.Stop();
                payoutSound = null;
            }
            else if (goldStoppedSince > 0)
            {
                payoutSound.ReduceVolume(Mathf.Min(1f, 1f / goldStoppedSince));
            }
        }
    }

    public void Hide()
    {
        if (payoutSound != null) payoutSound.Stop();
        payoutSound = null;
        goldFountain.gameObject.SetActive(false);
        winCounter.gameObject.SetActive(false);
    }

    public void DisplayUserWin(int amount)
    {
        goldFountain.loop = true;
        goldFountain.gameObject.SetActive(true);

        winCounter.Reset("+", string.Empty, Config.userWinPayoutDur, 0, amount);
        winCounter.gameObject.SetActive(true);

        // Resetting the timer lets a new win restart the fade.
        goldStoppedSince = 0;

        if (payoutSound != null) payoutSound.Stop();
        if (User.userSettings.playSoundEffects)
            payoutSound = HCSound.Make("GoldPayout", SingletonViewBase<Table>.i.soundTrash, 0, true).Play();
        else
            payoutSound = null;
    }
}
