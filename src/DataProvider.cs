/*
 * Gives many differently typed settings one common face, so a dictionary of Provider entries such
 * as DataSource.values can hand back any of them as a plain object. Provide<T> keeps its setting
 * in a public value field and GetRawValue returns it boxed. Each nested class fixes T to a single
 * type and usually adds nothing more. A few override GetRawValue to convert on the way out: a
 * colour name goes through UIDefaults, MyRectOffset becomes a new RectOffset, and vectors are
 * rebuilt from their components.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using FullInspector;
using UnityEngine.Events;
using FullSerializer;
using TMPro; // for text mesh pro

/// <summary>
/// Plain four-int holder that ProvideRectOffset turns into a RectOffset; its field order does not
/// match the order that constructor expects.
/// </summary>
public class MyRectOffset {
    public int bottom;
    public int left;
    public int top;
    public int right;
}

public class DataProvider : MultipleSerialize<DataProvider> {

    /// <summary>
    /// GetRawValue is the only member DataSource.Get calls, so any type implementing it can sit in
    /// DataSource.values.
    /// </summary>
    public interface Provider
    {
        object GetRawValue();
    }

    /// <summary>
    /// For reference types a null value returns null, which DataBinding.ProcessDataSource treats as
    /// no value and skips, letting an ancestor's value stand.
    /// </summary>
    public abstract class Provide<T>: Provider
    {
        public T value;
        public virtual object GetRawValue() {
            return value;
        }
    }

    public class ProvideObject: Provide<object> {}
    public class ProvideMaterial: Provide<Material> {}
    public class ProvideSprite: Provide<Sprite> {}
    public class ProvideAction: Provide<UnityAction> {}
    public class ProvideColor: Provide<Color> {}
    /// <summary>
    /// Stores a colour name but returns whatever UIDefaults.GetFirstRawValue yields for that name,
    /// not the string itself.
    /// </summary>
    public class ProvideColorName: Provide<string>{
        public override object GetRawValue() {
            return UIDefaults.GetFirstRawValue(value); 
        }
    }
    public class ProvideImageType: Provide<UnityEngine.UI.Image.Type> {
        }

    public class ProvideBool: Provide<bool> {}
    public class ProvideTransition: Provide<UnityEngine.UI.Selectable.Transition> {}
    public class ProvideGraphic: Provide<UnityEngine.UI.Graphic> {}

		/// <summary>
		/// Every class from here on is a bare Provide&lt;T&gt; unless it overrides GetRawValue.
		/// </summary>
		public class ProvideColorBlock: Provide<ColorBlock> {}
    public class ProvideSpriteState: Provide<SpriteState> {}
    public class ProvideAnimationTriggers: Provide<AnimationTriggers> {}
    public class ProvideString: Provide<string> {}
    public class ProvideFont: Provide<Font> {}
    public class ProvideFontStyle: Provide<FontStyle> {}
    public class ProvideInt: Provide<int> {}
    public class ProvideTextAnchor: Provide<TextAnchor> {}
    public class ProvideTexture2D: Provide<Texture2D> {}
    public class ProvideSliderDirection: Provide<Slider.Direction> {}
    public class ProvideFloat: Provide<float> {}
    public class ProvideFloatArray: Provide<float[]> {}
    public class ProvideToggleGroup: Provide<ToggleGroup> {}
    /// <summary>
    /// Wraps the same type as ProvideTransition; the two differ only by class name.
    /// </summary>
    public class ProvideToggleTransition: Provide<UnityEngine.UI.Selectable.Transition> {}
    public class ProvideImage: Provide<UnityEngine.UI.Image> {}
    public class ProvideContentType: Provide<InputField.ContentType> {}
    public class ProvideInputType: Provide<InputField.InputType> {}
    public class ProvideLineType: Provide<InputField.LineType> {}
    public class ProvideKeyboardType: Provide<TouchScreenKeyboardType> {}

    public class ProvideFitMode: Provide<ContentSizeFitter.FitMode> {}
    public class ProvideTimeSpec: Provide<TimeSpec> {}
    public class ProvideFontDescriptor: Provide<FontDescriptor> {}
    // text mesh pro stuff
    public class ProvideTMProAlignment: Provide<TextAlignmentOptions> {}
    public class ProvideTMProVertexGradient: Provide<VertexGradient> {}
    public class ProvideTMProFont: Provide<TMP_FontAsset> {}
    public class ProvideTMProFontStyles: Provide<FontStyles> {}
    public class ProvideTMProMappingOptions: Provide<TextureMappingOptions> {}
    public class ProvideTMProMaskingTypes: Provide<MaskingTypes> {}
    public class ProvideTMProOverflowModes: Provide<TextOverflowModes> {}
    public class ProvideTMProRenderFlags: Provide<TextRenderFlags> {}

    public class ProvideColor32: Provide<Color32> {}
    /// <summary>
    /// Unlike the base class, this override needs a non-null value, because it reads the four
    /// fields to build the result.
    /// </summary>
    public class ProvideRectOffset: Provide<MyRectOffset> {
        public override object GetRawValue() {
            // RectOffset takes left, right, top, bottom, so left 1, right 2, top 3, bottom 4 maps
            // to new RectOffset(1, 2, 3, 4).
            return new RectOffset(value.left, value.right, value.top, value.bottom);
        }
    }

    /// <summary>
    /// Vector2 is a struct, so the rebuilt vector holds the same components as value; the Vector3
    /// and Vector4 overrides below do the same.
    /// </summary>
    public class ProvideVector2: Provide<Vector2> {
        public override object GetRawValue() {
            return new Vector2(value.x, value.y);
        }
    }

    public class ProvideVector3: Provide<Vector3> {
        public override object GetRawValue() {
            return new Vector3(value.x, value.y, value.z);
        }
    }

    public class ProvideVector4: Provide<Vector4> {
        public override object GetRawValue() {
            return new Vector4(value.x, value.y, value.z, value.w);
        }
    } 

    public class ProvideAxis: Provide<GridLayoutGroup.Axis> {}
    public class ProvideCorner: Provide<GridLayoutGroup.Corner> {}
    public class ProvideScrollbarDirection: Provide<Scrollbar.Direction> {}
    public class ProvideButton: Provide<UnityEngine.UI.Button> {}
    public class ProvideLayoutElement: Provide<LayoutElement> {}
    public class ProvideText: Provide<UnityEngine.UI.Text> {}
    public class ProvideSlider: Provide<UnityEngine.UI.Slider> {}
    public class ProvideToggle: Provide<UnityEngine.UI.Toggle> {}
    public class ProvideRectTransform: Provide<RectTransform> {}
    public class ProvideScrollRect: Provide<UnityEngine.UI.ScrollRect> {}
    public class ProvideGridLayoutGroup: Provide<GridLayoutGroup> {}
    public class ProvideVerticalLayoutGroup: Provide<VerticalLayoutGroup> {}
    public class ProvideHorizontalLayoutGroup: Provide<HorizontalLayoutGroup> {}
}
