/*
 * Opens the prize calculator window from a prefab and links its form and window to each other and
 * to this builder, which supplies the match type and price. If a step after formGO is set throws,
 * that form is destroyed and the exception rethrown.
 */
using Measurement;
using UnityEngine;

public class MsgPrizeCalculator : MsgNewMatchFormsBuilder
{
	public MsgPrizeCalculator() { }

	public override MessageForm MakeMessageForm()
	{
		try
		{
			GameObject go = UIPrefabs.MakeGO("prizeCalculatorWindow", null);
			PrizeCalculator prElem = go.GetComponent<PrizeCalculator>();

			form = prElem.form;
			formGO = prElem.form.gameObject;

			prElem.form.bldr = this;
			prElem.form.window = prElem.window;
			prElem.window.form = prElem.form;
			prElem.form.transform.SetParent(prElem.window.gameObject.transform);

			Configure(prElem.form.DoCancel);
			prElem.Init();

			SingletonSerialize<WindowAdorner>.i.Adopt(
				prElem.window.gameObject, "formSet");

			return prElem.form;
		}
		catch (System.Exception e)
		{
			if (formGO != null)
			{
				Object.Destroy(formGO);
			}
			throw e;
		}
	}
}
