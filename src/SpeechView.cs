/*
 * Builds one chair's speech bubble canvas, places the bubble and its text, and shows or hides
 * speech by toggling the whole canvas. Chairs outside 3 to 6 use the below template, and their
 * bubble gets the negated rotation while the text keeps the original.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SpeechView
{
    protected string words;
    public Canvas speechCanvas;

    public SpeechView(string words, Positioner pos, int chairNum)
    {
        this.words = words;
        // This uses the same chair split as Player.above. For example, chair 1 gets
        // speechCanvasBelow with the bubble rotation negated, and chair 4 gets speechCanvas with
        // the rotation unchanged.
        string speechCName = chairNum < 3 || chairNum > 6 ? "speechCanvasBelow" : "speechCanvas";
        Positioner speechCpos = chairNum < 3 || chairNum > 6 ? new Positioner(pos.center, pos.rotation * -1) : pos;
        speechCanvas = Templates.MakeCanvas(speechCName, "Chair " + chairNum + " speech bubble");
        Table.i.seriesTrash.Add(speechCanvas);
        Image bubble = speechCanvas.transform.Find("Speech Bubble").GetComponent<Image>();
        speechCpos.Set(bubble.transform);
        text = speechCanvas.transform.Find("Speech Text").GetComponent<TextMeshProUGUI>();
        pos.Set(text.transform);
        // Every bubble starts with empty text and a hidden canvas.
        ResetToEmptyAndHidden();
    }

    public TextMeshProUGUI text { get; protected set; }

    public void ResetToEmptyAndHidden()
    {
        text.text = string.Empty;
        Hide();
    }

    public void Show(string words)
    {
        text.text = words;
        speechCanvas.gameObject.SetActive(true);
    }

    public void Hide()
    {
        speechCanvas.gameObject.SetActive(false);
    }
}
