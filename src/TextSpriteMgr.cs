/*
 * Keeps a tag-to-sprite lookup for a TextMeshPro sprite sheet, built in Start from the serialized
 * textSprites list.
 */
using System.Collections.Generic;

public class TextSprite
{
    public string tag;
    public int id;
}

public class TextSpriteMgr : SingletonSerialize<TextSpriteMgr>
{
    public TMPro.TMP_SpriteAsset spriteSheet;
    public TextSprite[] textSprites;

    protected Dictionary<string, TextSprite> allTextSprites = new Dictionary<string, TextSprite>();

    protected override void Start()
    {
        base.Start();

        if (textSprites != null)
        {
            foreach (TextSprite ts in textSprites)
            {
                // On duplicate tags the first entry is kept and later ones are dropped without a
                // message.
                if (!allTextSprites.ContainsKey(ts.tag))
                    allTextSprites.Add(ts.tag, ts);
            }
        }
    }

    public TextSprite Find(string tag)
    {
        TextSprite textSprite = null;

        // A missing tag logs a debug message and returns null, which callers must handle.
        if (allTextSprites.TryGetValue(tag, out textSprite))
        {
            // Found it.
        }
        else
            Log.DebugServer("TextSpriteMgr did not find " + tag);

        return textSprite;
    }
}
