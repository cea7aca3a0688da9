/*
 * Base for player-action events. It stores the acting player, text, colour and sound.
 * ShowDescription wraps the text in a rich-text color tag and shows it through the player's
 * RunShowAction.
 */
using UnityEngine;

public abstract class GePlayerAct : GameEvent
{
    protected Player player;
    protected string text;
    protected string colorStr;
    protected string soundName;

    public GePlayerAct(Player player, string text, string colorStr, string soundName = "")
    {
        this.player = player;
        this.text = text;
        this.colorStr = colorStr;
        this.soundName = soundName;
    }

    protected HCRunnable ShowDescription()
    {
        string message = "<color=" + colorStr + ">" + text + "</color>";
        HCRunSerial serial = new HCRunSerial("GePlayerAct Show Description Serial Tree", player.RunShowAction(message));

        return serial;
    }
}
