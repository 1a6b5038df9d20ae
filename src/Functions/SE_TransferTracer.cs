namespace LorveTia.Functions
{
    /// <summary>
    /// Status effect carrying the Hunters Instinct drop chance and its bonus per point of strength.
    /// </summary>
    public class SE_TransferTracer : StatusEffect
    {
        public float m_dropChance;
        public float m_huntersInstinctBonusPerStr;
    }
}
