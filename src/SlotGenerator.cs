/*
 * Refills a generator slot with new chips, at most one every 0.15 seconds and only while the
 * session runs and nothing blocks gravity. The static counter is shared by all generators and
 * reset in each Awake.
 */
using UnityEngine;
using Berry.Utils;

[RequireComponent(typeof(Slot))]
public class SlotGenerator : MonoBehaviour
{
    public Slot slot;
    public Chip chip;

    public static int totalGenerateCount = 0;

    void Awake()
    {
        totalGenerateCount = 0;
        slot = GetComponent<Slot>();
        slot.generator = true;
    }

    float lastTime = -10f;
    float delay = 0.15f;

    void Update()
    {
        if (!SessionAssistant.main.enabled)
            return;

        if (slot.chip)
            return;

        if (slot.block)
            return;

        if (Chip.gravityBlockers.Count > 0)
            return;

        if (lastTime + delay > Time.time)
            return;

        lastTime = Time.time;

        // Offset toward the side opposite the slot's gravity, so a new chip appears upstream and
        // falls in.
        Vector3 pos = new Vector3(Utils.SideOffsetX(Utils.MirrorSide(slot.slotGravity.gravityDirection)), Utils.SideOffsetY(Utils.MirrorSide(slot.slotGravity.gravityDirection)), 0f);

        if (!Singleton<Core>.Instance.isLoadingScene)
        {
            totalGenerateCount++;
            if (LevelProfile.main.target == FieldTarget.SugarDrop)
            {
                // With dropCounter 5, every fifth generation across all generators spawns a sugar
                // drop while drops remain.
                if (SessionAssistant.main.creatingSugarDropsCount > 0 && ((totalGenerateCount % SessionAssistant.main.dropCounter) == 0))
                {
                    SessionAssistant.main.creatingSugarDropsCount--;
                    FieldAssistant.main.GetSugarChip(slot.coord, transform.position + pos * 0.4f);
                    return;
                }
            }
        }

        // stonePortion is the stone chance, so 0.2 gives stones on about one spawn in five.
        if(Random.value > LevelProfile.main.stonePortion) 
            FieldAssistant.main.GetNewSimpleChip(slot.coord, transform.position + pos * 0.4f);
        else
            FieldAssistant.main.GetNewStone(slot.coord, transform.position + pos * 0.4f);
    }
}
