// Stand-in for Unity (stubs/UnityEngine): what the engine itself does, for a program that drives the game
// (the example and the tests): run a frame, unload the scene, press, move and release the pointer.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Behaviour> Active()
        {
            List<Behaviour> behaviours = new List<Behaviour>();
            foreach (GameObject go in GameObject.scene.ToArray())
                if (go.activeSelf) behaviours.AddRange(go.Behaviours());
            return behaviours;
        }

        /// <summary>
        /// One frame in Unity's order: Awake and OnEnable, Start, Update, coroutines, triggers, LateUpdate.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (GameObject go in GameObject.scene.ToArray())
                if (go.activeSelf) go.Wake(false);
            foreach (Behaviour behaviour in Active())
                if (behaviour.enabled && !behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            foreach (Behaviour behaviour in Active())
                if (behaviour.enabled) behaviour.Call("Update");
            foreach (Behaviour behaviour in Active())
                if (behaviour is MonoBehaviour mono) mono.StepCoroutines();
            SendTriggers();
            foreach (Behaviour behaviour in Active())
                if (behaviour.enabled) behaviour.Call("LateUpdate");
            Input.down = Input.up = false;
            if (!Input.held) Input.onGui = false;
        }

        /// <summary>
        /// Sends OnTriggerEnter to both objects where a box starts to overlap a trigger box.
        /// </summary>
        static void SendTriggers()
        {
            List<BoxCollider> boxes = Physics.Boxes();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                    b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
                }
            touching = now;
        }

        /// <summary>
        /// Drops every GameObject and starts time and input anew.
        /// </summary>
        public static void UnloadScene()
        {
            GameObject.scene.Clear();
            touching.Clear();
            Time.time = 0;
            Input.down = Input.held = Input.up = Input.onGui = false;
        }

        public static void Press(float x, float y, bool onGui = false)
        {
            Move(x, y);
            Input.down = Input.held = true;
            Input.onGui = onGui;
        }

        public static void Move(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
        }

        public static void Release(float x, float y)
        {
            Move(x, y);
            Input.held = false;
            Input.up = true;
        }
    }
}
