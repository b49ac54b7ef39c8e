/*
 * Routes named notifications from any sender to the GameObjects registered under that name,
 * delivering each one with SendMessage. The first instance to wake becomes the static
 * DefaultCenter, and any later instance only logs a warning. Observers are kept in one list per
 * name. Registering skips duplicates, removing drops a name once its list is empty, and posting
 * skips destroyed observers and then purges them. Removal can be put off by one frame so that a
 * handler can unsubscribe while a post is still looping over the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NotificationCenter : MonoBehaviour {

	public class Notification {
		
		GameObject sender;
		string name;
		UnityEngine.Object data;
		
		/// <summary>
		/// The constructor is private, so Create is the only way to build a notification.
		/// </summary>
		Notification(GameObject aSender, string aName, UnityEngine.Object aData) {
			sender = aSender;
			name = aName;
			data = aData;
		}
		
		public GameObject Sender {
			get {
				return sender;
			}
		}
		
		public string Name {
			get {
				return name;
			}
		}
		
		public UnityEngine.Object Data {
			get {
				return data;
			}
		}
		
		public static Notification Create(GameObject aSender, string aName) {
			return Create(aSender, aName, null);
		}
		
		public static Notification Create(GameObject aSender, string aName, UnityEngine.Object aData) {
			return new Notification(aSender, aName, aData);
		}
		
	}
	
	/// <summary>
	/// Maps each notification name to its observers, and an observer is never listed twice under
	/// the same name.
	/// </summary>
	private Dictionary<string, List<GameObject>> notifications = new Dictionary<string, List<GameObject>>();

	static NotificationCenter defaultCenter = null;
	
	public static NotificationCenter DefaultCenter {
		get {
			return defaultCenter;
		}
	}
	
    void Awake() {
        if (defaultCenter == null) {
           defaultCenter = this;
        } else {
			Debug.LogWarning("Only one instance of Singleton is acceptable!");
		}
    }
	
	/// <summary>
	/// Clears the shared default only if it points here, so destroying an extra instance leaves the
	/// working center in place.
	/// </summary>
	void OnDestroy() {
		notifications.Clear();
		notifications = null;
		if (defaultCenter == this) defaultCenter = null;
	}

	public void AddObserver(GameObject observer, string name) {
		AddObserver(observer, name, null);
	}
 
	private void AddObserver(GameObject observer, string name, GameObject sender) {
		
		if (string.IsNullOrEmpty(name)) {
			Debug.Log("Null name specified for notification in AddObserver.");
			return;
		}
		
		if (!notifications.ContainsKey(name)) {
			notifications.Add(name, new List<GameObject>());
		}
		
		List<GameObject> list = notifications[name];
		
		if (!list.Contains(observer)) {
			list.Add(observer);
		}
		
	}
	
	/// <summary>
	/// A postponed removal waits one frame, so a handler can unsubscribe without changing the list
	/// while PostNotification enumerates it.
	/// </summary>
	public void RemoveObserver(GameObject observer, string name, bool postponed) {
		
		if (postponed) {
			StartCoroutine(RemoveObserverCoroutine(observer, name));
		} else {
			RemoveObserver(observer, name);
		}
		
	}

	public IEnumerator RemoveObserverCoroutine(GameObject observer, string name) {		
		yield return 0;
		RemoveObserver(observer, name);
	}

	public void RemoveObserver(GameObject observer, string name) {
		
		if (!notifications.ContainsKey(name)) {
			return;
		}
			
		List<GameObject> list = notifications[name];
			
		if (list != null) {
				
			if (list.Contains(observer)) {
				list.Remove(observer);
			}
				
			// A name with no observers left is removed, and posting it afterwards logs "not found"
			// and returns.
			if (list.Count == 0) {
				notifications.Remove(name);
			}
				
		}

	}
	
	public void PostNotification(GameObject aSender, string aName) {
		PostNotification(aSender, aName, null);
	}
	
	public void PostNotification(GameObject aSender, string aName, UnityEngine.Object aData) {
		PostNotification(Notification.Create(aSender, aName, aData));
	}

	public void PostNotification(Notification aNotification) {
		
		if (string.IsNullOrEmpty(aNotification.Name)) {			
			Debug.Log("Null name sent to PostNotification.");
			return;
		}
		
		if (!notifications.ContainsKey(aNotification.Name)) {
			Debug.Log("Notify list not found in PostNotification - " + aNotification.Name);
			return;
		}
		
		List<GameObject> list = notifications[aNotification.Name];
				
		if (list == null) {
			Debug.Log("Notify list not found in PostNotification - " + aNotification.Name);
			return;
		}
		
		List<GameObject> removalList = new List<GameObject>();
		
		foreach (GameObject observer in list) {
			
			if (observer == null) {				
				removalList.Add(observer);
				continue;
			}			
			
			// The receiving method must be named exactly like the notification and takes the
			// Notification. DontRequireReceiver skips observers that lack such a method without
			// raising an error.
			observer.SendMessage(aNotification.Name, aNotification, SendMessageOptions.DontRequireReceiver);
			
		}
		
		// Destroyed observers compare equal to null, and they are removed only after the loop
		// because the list can't change while it is being enumerated.
		foreach (GameObject observer in removalList) {
			list.Remove(observer);	
		}
		
	}
 
}
