// Stand-in for the game's unit components (Totally Accurate Battle Simulator): not the game's code.
// The health handler takes damage and runs its die actions at zero; the rest is the data the mod sets.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Landfall.TABS
{
    public class Unit : MonoBehaviour, IDatabaseEntity
    {
        [SerializeField] private DatabaseEntity m_entity;

        public DataHandler data;
        public float targetingPriorityMultiplier = 1f;

        public DatabaseEntity Entity => m_entity;
    }

    public class DataHandler : MonoBehaviour
    {
        public HealthHandler healthHandler;
        public Rigidbody mainRig;
        public Transform head, hip, leftArm, rightArm, rightHand, legRight, footLeft, footRight;
        public float health = 100f, fallTime;
        public bool takeFallDamage = true, canFall = true, Dead;
    }

    public class HealthHandler : MonoBehaviour
    {
        private readonly List<Action> dieActions = new();

        public void AddDieAction(Action action) => dieActions.Add(action);

        public void TakeDamage(float damage, Vector3 direction)
        {
            var data = GetComponent<DataHandler>();
            if (data.Dead) return;
            data.health -= damage;
            if (data.health > 0f) return;
            data.Dead = true;
            foreach (var action in dieActions) action();
        }
    }

    public class GravityHandler : MonoBehaviour { }

    [Serializable]
    public class UnitColorInstance
    {
        public Color color = Color.white;
    }

    public class UnitColorHandler : MonoBehaviour
    {
        // What the unit is tinted with now; the stand-in draws nothing.
        public Color currentColor;
        public float currentAmount;

        public void SetColor(UnitColorInstance color, float amount)
        {
            currentColor = color.color;
            currentAmount = amount;
        }
    }

    public class RigidbodyHolder : MonoBehaviour
    {
        public bool randomizeRigidbodySizes = true;
    }

    public class EyeSpawner : MonoBehaviour
    {
        public GameObject eyeObject;
    }

    public class TeamColor : MonoBehaviour
    {
        public Material redMaterial, blueMaterial;
    }

    public class GooglyEye : MonoBehaviour { }

    public class KillAfterSeconds : MonoBehaviour
    {
        public float seconds;
    }

    public class RemoveAfterSeconds : MonoBehaviour
    {
        public float seconds;
    }

    public class HoldingHandler : MonoBehaviour
    {
        public enum HandType { Right, Left }
    }
}

namespace HighlightingSystem
{
    public class Highlighter : MonoBehaviour { }
}
