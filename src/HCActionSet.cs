/*
 * Action that assigns a stored value to a member of the target, found by name through reflection.
 * Initialize looks for a public field first, then a public property, and keeps the member's
 * current value. Tick uses the runtime type of that value to convert the stored value before
 * writing it. Initialize must therefore run before Tick on the same target.
 */
using System;
using UnityEngine;
using System.Reflection;

/// <summary>
/// Set the value of a field or a property.
/// </summary>
public class HCActionSet : HCAction<object>
{
    protected string itemName;
    protected object setValue;
    protected object value;
    FieldInfo field;
    PropertyInfo prop;

    public HCActionSet(string actionName, string itemName, object value) : base(actionName + " " + itemName)
    {
        this.itemName = itemName;
        this.setValue = value;
    }

    public override void Initialize(object target)
    {
        base.Initialize(target);

        if (target != null)
        {
            Type type = target.GetType();
            field = type.GetField(itemName);
            if (field != null)
                value = field.GetValue(target);
            else
            {
                prop = target.GetType().GetProperty(itemName);
                if (prop != null)
                    value = prop.GetValue(target, null);
            }
        }
    }

    public override bool Tick(object target, float timeElapsed, float timeNeeded)
    {
        // If Initialize found no member, or the member currently holds null, value is null and the
        // action finishes without writing.
        if (value == null) return true;
        try
        {
            // Runtime type names are lowercased, so float, double and int members match "single",
            // "double" and "int32". For example, a float field given the int 2 receives 2f from
            // Convert.ToSingle. All other types are written as given.
            string typeName = value.GetType().Name.ToLower();
            switch (typeName)
            {
                case "single":
                    setValue = Convert.ToSingle(setValue);
                    break;
                case "double":
                    setValue = Convert.ToDouble(setValue);
                    break;
                case "int32":
                    setValue = Convert.ToInt32(setValue);
                    break;
                default:
                    break;
            };
            // A field takes precedence over a property of the same name, following the lookup
            // order in Initialize.
            if (field != null)
                field.SetValue(target, setValue);
            else if (prop != null)
                prop.SetValue(target, setValue, null);

            return true;
        }
        catch (Exception ex)
        {
            Log.InfoServer("Exception in HCActionSet " + actionName + ". Msg: " + ex.Message + " at " + ex.StackTrace);
            return true;
        }

    }
};
