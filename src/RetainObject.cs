/*
 * A Singleton with no members of its own, kept across scene loads.
 */
using UnityEngine;

public class RetainObject : Singleton<RetainObject>
{}
