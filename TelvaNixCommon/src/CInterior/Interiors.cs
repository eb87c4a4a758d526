using GTA;
using GTA.Native;

namespace TelvaNix.Common.CInterior
{
    public class Interiors
    {
        /// <summary>
        /// Returns the id of the interior the entity is in, or 0 when it is outside.
        /// </summary>
        public static int GetInteriorFromEntity(Entity ent) => Function.Call<int>(Hash.GET_INTERIOR_FROM_ENTITY, ent);
    }
}
