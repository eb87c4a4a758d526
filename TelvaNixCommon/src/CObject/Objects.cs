/*
 * Helpers that create props into a list the caller owns and later delete everything in it and
 * empty it. It also has direct native wrappers for sliding, grounding and spawning objects. Both
 * creation overloads yield with Script.Wait(0) while the new prop reports that it does not exist,
 * so they must run where the script is allowed to wait.
 */
using System.Collections.Generic;
using GTA;
using GTA.Math;
using GTA.Native;

namespace TelvaNix.Common.CObject
{
    public class Objects
    {
        public static void DeletePropsList(List<Prop> thisList)
        {
            // An empty list is left untouched. Null entries, which failed creations can add, are
            // skipped, and the list is cleared only after every item has been deleted.
            if (thisList.Count > 0)
            {
                for (int i = 0; i < thisList.Count; i++)
                {
                    if (thisList[i] != null)
                    {
                        thisList[i].Delete();
                    }
                }
                thisList.Clear();
            }
        }

        public static void CreatePropForList(List<Prop> thisList, Model modelHash, Vector3 pos, Vector3 rot,
            bool dynamic)
        {
            var prop = World.CreatePropNoOffset(modelHash, pos, rot, dynamic);
            // prop?.Exists() is null rather than false when creation returned null. A null prop
            // therefore ends the loop at once and is added to the list as null.
            while (prop?.Exists() == false)
            {
                GTA.Script.Wait(0);
            }
            thisList.Add(prop);
        }

        public static void CreatePropForList(List<Prop> thisList, Hash modelHash, Vector3 pos, Vector3 rot,
            bool dynamic)
        {
            // Passes false for network registration, while the other two flags keep
            // CreateObjectNoOffset's defaults of true and false.
            var prop = CreateObjectNoOffset(modelHash, pos, false);
            while (prop?.Exists() == false)
            {
                GTA.Script.Wait(0);
            }
            // Rotation is applied after creation, because the native create call takes no
            // rotation. A failed creation adds null to the list, as the other overload does.
            if (prop != null)
                prop.Rotation = rot;
            thisList.Add(prop);
        }

        public static bool SlideObject(Prop obj, Vector3 toPos, Vector3 speed, bool collision) => Function.Call<bool>(Hash.SLIDE_OBJECT, obj, toPos.X, toPos.Y, toPos.Z, speed.X, speed.Y, speed.Z, collision);
        public static bool SlideObject(Entity obj, Vector3 toPos, Vector3 speed, bool collision) => Function.Call<bool>(Hash.SLIDE_OBJECT, obj, toPos.X, toPos.Y, toPos.Z, speed.X, speed.Y, speed.Z, collision);
        public static bool PlaceObjectOnGroundProperly(Prop obj) => Function.Call<bool>(Hash.PLACE_OBJECT_ON_GROUND_PROPERLY, obj);

        public static Prop CreateObjectNoOffset(Hash modelHash, Vector3 pos, bool registerAsNetworkObject = true, bool scriptHostObject = true, bool forceToBeObject = false) => Function.Call<Prop>(Hash.CREATE_OBJECT_NO_OFFSET, modelHash, pos.X, pos.Y, pos.Z, registerAsNetworkObject, scriptHostObject, forceToBeObject);
    }
}
