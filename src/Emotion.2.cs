public class Emotion {

	public Emotion() {
		n = string.Empty;
	}
 /// <summary>
 /// n is the emotion name that Emotors selects from; the default constructor sets it to empty.
 /// </summary>
 public Emotion(string name) {
  n = name;
 }
	public string n { get; set; }
	public bool c { get; set; }

 public HCRunnable GetRunnable(Player player) {
  // For the user's own player only auditory emotors are allowed; others are unfiltered. Null means
  // none was found.
  EmotorFilterDelegate efd = delegate (Emotor e) { return e.IsAuditory(); };
  EmotorFilterDelegate filter = player.isUser ? efd : null;
  Emotor emotor = Emotors.RandomEmotor(this, filter);
  if (emotor != null) return emotor.GetRunnable(player);
  return null;
 }

	/// <summary>
	/// Table-wide emotion: any emotor, run with no player.
	/// </summary>
	public HCRunnable GetRunnable(Table table) {
		Emotor emotor = Emotors.RandomEmotor(this, null);
		if (emotor != null) return emotor.GetRunnable(null);
		return null;
 }
}
