/*
 * Each physics tick, makes the MonsterAI on the same GameObject alert itself when it finds an
 * enemy it can sense.
 */
using UnityEngine;

namespace LorveTia.Functions
{
    public class AlertedFixed : MonoBehaviour
    {
        private MonsterAI m_monsterAI;

        public void OnEnable()
        {
            // FixedUpdate relies on this lookup finding a MonsterAI.
            m_monsterAI = GetComponent<MonsterAI>();
        }

        public void FixedUpdate()
        {
            Character character = m_monsterAI.FindEnemy();
            if (!character)
            {
                return;
            }

            if (!m_monsterAI.CanSenseTarget(character))
            {
                return;
            }

            m_monsterAI.Alert();
        }
    }
}
