/*
 * Each card gets its own canvas made from a template and registered in the table's seriesTrash;
 * the canvas's "Card" image is placed by the positioner and starts hidden. ShowUp and ShowDown
 * swap that image's sprite, then size it, set its depth and activate it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One card drawn at a place on the table: face up (its own sprite), face down (the canvas's back)
/// or hidden. It starts hidden. Lives in Table.i.seriesTrash until destroyed.
/// </summary>
public class CardImage
{
    protected Canvas canvas;
    protected Sprite backSprite;
    protected Vector2 upSize;
    protected Vector2 downSize;

    public CardImage(Card card, Positioner pos, Vector2 upSize, Vector2 downSize, int chairNum, string canvasName)
    {
        this.card = card;
        this.upSize = upSize;
        this.downSize = downSize;
        canvas = Templates.MakeCanvas(canvasName, "Chair " + chairNum + " card " + card.name);
        Table.i.seriesTrash.Add(canvas);
        cardImage = canvas.transform.Find("Card").GetComponent<Image>();
        // The template's sprite is kept as the card back, so ShowDown can restore it after ShowUp
        // has replaced it.
        backSprite = cardImage.sprite;
        pos.Set(cardImage.transform);
        Hide();
    }

    public Card card { get; protected set; }
    public Image cardImage { get; protected set; }

    public void ShowUp()
    {
        cardImage.sprite = UIPrefabs.Find(card.name) as Sprite;
        Show(upSize, Config.cardsDepthUp);
    }

    public void ShowDown()
    {
        cardImage.sprite = backSprite;
        Show(downSize, Config.cardsDepthDown);
    }

    protected void Show(Vector2 size, int depth)
    {
        Templates.SizeImage(cardImage, size);
        Vector3 p = cardImage.transform.localPosition;
        // Only z changes, so the x and y set by the positioner stay; Config gives different depths
        // for face-up and face-down cards.
        cardImage.transform.localPosition = new Vector3(p.x, p.y, depth);
        cardImage.gameObject.SetActive(true);
    }

    public void Hide()
    {
        cardImage.gameObject.SetActive(false);
    }

    public void Destroy()
    {
        // The whole canvas is destroyed, not just the image.
        UnityEngine.Object.Destroy(canvas.gameObject);
    }
}
