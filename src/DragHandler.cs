using UnityEngine;

/// <summary>
/// Marker component that DataBinder.DragHandlerComp adds to a horizontally scrolling list view so
/// that drags on it are taken by its scroll view.
/// </summary>
public class DragHandler : MonoBehaviour {
}
