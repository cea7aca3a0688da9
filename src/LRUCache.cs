using System.Collections.Generic;

/// <summary>
/// A cache that keeps at most capacity entries and drops the least recently used one when full.
/// </summary>
public class LRUCache<TKey, TValue> {
	protected int capacity;
	protected Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>> map = new Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>>();
	protected LinkedList<KeyValuePair<TKey, TValue>> order = new LinkedList<KeyValuePair<TKey, TValue>>(); // most recent first

	public LRUCache(int capacity) {
		this.capacity = capacity;
	}

	public bool TryGetValue(TKey key, out TValue value) {
		LinkedListNode<KeyValuePair<TKey, TValue>> node;
		if (map.TryGetValue(key, out node)) {
			order.Remove(node);
			order.AddFirst(node);
			value = node.Value.Value;
			return true;
		}
		value = default(TValue);
		return false;
	}

	public void Set(TKey key, TValue value) {
		LinkedListNode<KeyValuePair<TKey, TValue>> node;
		if (map.TryGetValue(key, out node)) { order.Remove(node); }
		else if (map.Count >= capacity) { map.Remove(order.Last.Value.Key); order.RemoveLast(); }
		map[key] = order.AddFirst(new KeyValuePair<TKey, TValue>(key, value));
	}
}
