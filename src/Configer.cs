/// <summary>
/// One deferred configuration step: applied to an element, it configures it and returns it.
/// </summary>
public delegate Element Configer(Element e);
