using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// A pile of chips and the amount beside it: a player's stack (with the player's net so far) or
/// the pot (with a prefix above the amount). Lives in Table.i.seriesTrash.
/// </summary>
public class MoneyView
{
    protected Canvas canvas;
    protected bool showNet;
    protected string prefix;
    protected float startingChipAlpha;
    protected float startingTextAlpha;

    public MoneyView(int amt, Positioner chipsPos, Positioner textPos, int chairNum, bool showNet = true, string prefix = "")
    {
        this.showNet = showNet;
        this.prefix = prefix;
        canvas = Templates.MakeCanvas("moneyCanvas", "Chair " + chairNum + " money");
        Table.i.seriesTrash.Add(canvas);
        chipStacks = canvas.transform.Find("Chip Stacks").GetComponent<Image>();
        bankrollText = canvas.transform.Find("Bankroll Text").GetComponent<TextMeshProUGUI>();
        chipsPos.Set(chipStacks.transform);
        textPos.Set(bankrollText.transform);
        startingChipAlpha = chipStacks.color.a;
        startingTextAlpha = bankrollText.color.a;
        SetAmount(amt);
    }

    /// <summary>
    /// Setting amt directly changes no display; SetAmount does.
    /// </summary>
    public int amt;
    public int net { get; protected set; }
    public Image chipStacks { get; protected set; }
    public TextMeshProUGUI bankrollText { get; protected set; }

    public void SetAmount(int newAmt)
    {
        amt = newAmt;
        bankrollText.text = prefix + Utils.Romanize(amt)
            + (showNet && net != 0 ? "\n(" + Utils.RomanizeWithSign(net) + ")" : string.Empty);
    }

    public void SetNet(int newNet)
    {
        net = newNet;
        SetAmount(amt);
    }

    public void Gain(int delta)
    {
        SetAmount(amt + delta);
    }

    public void Lose(int delta)
    {
        SetAmount(amt - delta);
    }

    public void ChangePrefix(string newPrefix)
    {
        prefix = newPrefix;
        SetAmount(amt);
    }

    /// <summary>
    /// The pot shows no net and gets the wider, centred text of the pot.
    /// </summary>
    public void BecomePotView()
    {
        showNet = false;
        bankrollText.rectTransform.sizeDelta = Config.potTextSize;
        bankrollText.alignment = TextAlignmentOptions.Center;
        SetAmount(amt);
    }

    public void Show()
    {
        canvas.gameObject.SetActive(true);
        chipStacks.gameObject.SetActive(true);
        bankrollText.gameObject.SetActive(true);
    }

    public void Hide()
    {
        canvas.gameObject.SetActive(false);
    }

    public void RestoreStartingAlphas()
    {
        chipStacks.color = new Color(chipStacks.color.r, chipStacks.color.g, chipStacks.color.b, startingChipAlpha);
        bankrollText.color = new Color(bankrollText.color.r, bankrollText.color.g, bankrollText.color.b, startingTextAlpha);
    }
}
