/*
 * Draws one label/value row of the shard wall as two texts at the same height, measured from the
 * same base y as the wall's top divider. MissionShardWall calls DrawChunk each frame with the
 * current fade alpha and a row offset. Before each string, DrawChunk runs SET_TEXT_LEFT or
 * SET_TEXT_RIGHT, and the right set-up reads the fVar20 that DrawChunk computes after the left
 * one.
 */
using GTA.Native;

namespace TelvaNix.Common.CGraphic
{
    public class ShardChunk
    {
        private float dividerY = 0f;
        private float fVar9 = 0f;
        private float fVar10 = 0f;
        private float fVar20 = 0f;
        private float fVar21 = 0f;
        private float fVar22 = 0f;
        public string Label = "";
        public string Value;

        public ShardChunk(string label, string value)
        {
            Label = label;
            Value = value;
        }

        public void DrawChunk(int alpha, float posy)
        {
            // posy is doubled before scaling: a posy of 14 puts the row 28u ≈ 0.038889 below the
            // base of about 0.327778, at about 0.366667.
            dividerY = 0.3f * func_14612();
            dividerY -= func_14613(6f);
            dividerY += func_14613(30f) - func_14613(4f);
            SET_TEXT_LEFT(alpha);
            fVar20 = fVar9;
            // With factor 1 this is 0.3526. Both strings use it as their x; they differ only in
            // the set-up method run before them, which pass 1 and 2 to the same call.
            fVar20 = fVar9 + (0.119f / func_14612()) / 2.5f;
            Function.Call((Hash)2736978246810207435L, "STRING");
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, Label);
            Function.Call(unchecked((Hash)(-3674552073055540649L)), fVar20, dividerY + func_14613(posy * 2f), 0);
            SET_TEXT_RIGHT(alpha);
            Function.Call((Hash)2736978246810207435L, "STRING");
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, Value);
            Function.Call(unchecked((Hash)(-3674552073055540649L)), fVar20, dividerY + func_14613(posy * 2f), 0);
        }

        private void SET_TEXT_LEFT(int alpha)
        {
            fVar9 = 0.30500004f;
            fVar10 = 0.693f;
            Function.Call(unchecked((Hash)(-4725643803099155390L)), 255, 255, 255, alpha);
            Function.Call((Hash)7139434236170869360L, fVar9, fVar10);
            Function.Call((Hash)5623137247512493770L, 1);
            Function.Call(Hash.SET_TEXT_SCALE, 1f, 0.4f);
            Function.Call(unchecked((Hash)(-4598371208749279093L)), false);
            Function.Call((Hash)0x66E0276CC5F6B9DA, 0);
        }

        /// <summary>
        /// Reads the fVar20 set by DrawChunk, so it has to run after that assignment. fVar21 is
        /// 0.643 here.
        /// </summary>
        private void SET_TEXT_RIGHT(int alpha)
        {
            fVar21 = 0.5f;
            fVar21 += 0.143f;
            fVar22 = fVar21;
            fVar22 -= 0.286f;
            Function.Call(unchecked((Hash)(-4725643803099155390L)), 255, 255, 255, alpha);
            Function.Call((Hash)7139434236170869360L, fVar20, fVar21);
            Function.Call((Hash)5623137247512493770L, 2);
            Function.Call(Hash.SET_TEXT_SCALE, 1f, 0.4f);
            Function.Call(unchecked((Hash)(-4598371208749279093L)), false);
            Function.Call((Hash)0x66E0276CC5F6B9DA, 0);
        }

        private float func_14613(float fParam0)
        {
            return fParam0 * 0.0013888889f;
        }

        private float func_14612()
        {
            float factor = 1f;
            if (Function.Call<bool>(Hash.IS_PC_VERSION))
            {

            }

            return factor;
        }
    }
}
