/*
 * Maps emotion names to runnable reactions for a player. Emotor.Satisfies first draws Random.value
 * against choosePct and only then looks for Emotion.n among its emotions. Emotion.GetRunnable gets
 * an emotor from Emotors.RandomEmotor and asks that emotor for the runnable, returning null when
 * none is chosen.
 */
using System;
using UnityEngine;


public abstract class Emotor
{
    public string[] emotions;
    public float choosePct = 1.0f;
    public virtual bool IsVisual() { return false;}
    public virtual bool IsAuditory() { return false;}
    public virtual HCRunnable GetRunnable (Player p) { return null; }
	public bool Satisfies(Emotion e)
	{
		bool ret = false;
        // Random.value lies in 0 to 1, so a choosePct of 1.0 always passes and 0.25 passes about a
        // quarter of the time; emotions must be non-null past this point.
        if (UnityEngine.Random.value <= this.choosePct)
        {
            for (int i = 0; i < this.emotions.Length; i++)
            {
                if ( e.n == this.emotions[i] )
                {
                    ret = true;
                    break;
                }
            }
        }
		return ret;
	}
}

public class EmotorAnimation : Emotor
{
	public string animationName;
     /// <summary>
     /// An empty emotions array means Satisfies never matches until emotions is set.
     /// </summary>
     public EmotorAnimation() {
        emotions = new string[0];
        animationName = string.Empty;
        this.choosePct = 1.0f;
    }
    public EmotorAnimation(string animationName, float choosePct, string[] emotions) {
        this.emotions = emotions;
        this.animationName = animationName;
        this.choosePct = choosePct;
    }
    public override bool IsVisual() { return true;}
    public override HCRunnable GetRunnable (Player p) {
        // A failure building the clip player is logged, and null is returned instead.
        try {
            return new ClipPlayerHCAnimationV2(this.animationName, p);
        } catch (Exception e) {
			Log.InfoServer("Exception in EmotorAnimation.GetRunnable " + this.animationName + ". Msg: " + e.Message + " at " + e.StackTrace);
			return null;
        }
    }
}

public class Emotion {

	public Emotion() {
		n = string.Empty;
	}
 public Emotion(string name) {
  n = name;
 }
	public string n { get; set; }
	public bool c { get; set; }

 public HCRunnable GetRunnable(Player player) {
  EmotorFilterDelegate efd = delegate (Emotor e) { return e.IsAuditory(); };
  // Only a user player gets the IsAuditory filter; every other player passes null.
  EmotorFilterDelegate filter = player.isUser ? efd : null;
  Emotor emotor = Emotors.RandomEmotor(this, filter);
  if (emotor != null) return emotor.GetRunnable(player);
  return null;
 }

	public HCRunnable GetRunnable(Table table) {
		Emotor emotor = Emotors.RandomEmotor(this, null);
		// The table overload has no player and passes null to the emotor.
		if (emotor != null) return emotor.GetRunnable(null);
		return null;
 }
}
