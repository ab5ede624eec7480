/*
 * Keeps fixed queues of pre-made GameObjects for each prefab name and shows them when a
 * decoration's floor activates. AddPool fills a queue. Instantiate reuses the object at the front
 * of a queue and moves it to the back, so objects cycle round-robin and are never created or
 * destroyed after setup. The Instantiated flag on each Decoration stops one decoration from taking
 * two objects while its floor stays active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DecorationPool {
    Dictionary<string, Queue<GameObject>> pool = new Dictionary<string, Queue<GameObject>>();

    public DecorationPool() {
        Decoration.DecorationCreated += OnDecorationCreated;
        Decoration.DecorationActivated += OnDecorationActivated;
        Decoration.DecorationDeactivated += OnDecorationDeactivated;
        GameState.GameStateChanged += OnGameStateChanged;
    }

    private void OnGameStateChanged(GameStates state) {
        if (state == GameStates.Restart) {
            foreach (var queue in pool.Values) {
                var res = queue.Dequeue();
                queue.Enqueue(res);
                res.SetActive(false);
            }
        }
    }

    private void OnDecorationCreated(Decoration decor) { }

    private void OnDecorationDeactivated(Decoration decor) {
        // Only the flag is cleared; the GameObject stays visible until the pool hands it out
        // again.
        decor.Instantiated = false;
    }

    private void OnDecorationActivated(Decoration decor) {
        if (pool.ContainsKey(decor.Prefab) && !decor.Instantiated) {
            var inst = Instantiate(decor.Prefab, decor.Position, null);

            if (decor.isFlipped && decor.flip) {
                inst.transform.localScale = new Vector3(-1,1,1);
            }
            else {
                inst.transform.localScale = new Vector3(1, 1, 1);
            }

            decor.Instantiated = true;
        }
    }

    public void AddPool(GameObject poolObject, int count, Transform parent) {
        if (!poolObject) {
            return;
        }

        var queue = new Queue<GameObject>();

        for (int i = 0; i < count; i++) {
            var res = Object.Instantiate(poolObject);

            queue.Enqueue(res);
            res.transform.SetParent(parent);
            res.SetActive(false);
        }

        // The key is the prefab asset's name, which must equal a Decoration's Prefab string, and
        // pooling a second prefab under the same name makes Dictionary.Add throw.
        pool.Add(poolObject.name, queue);
    }

    public GameObject Instantiate(string prefab, Vector3 position, Transform parent) {
        GameObject obj = null;

        if (pool.ContainsKey(prefab)) {
            // Round-robin example: with 3 BigAxe objects, a fourth request moves the first axe to
            // the new position.
            obj = pool[prefab].Dequeue();
            pool[prefab].Enqueue(obj);
            obj.transform.localPosition = position;

            if (parent != null) {
                obj.transform.SetParent(parent);
            }

            obj.SetActive(true);
        }

        return obj;
    }
}
