// Stand-in for the game's script API (entities, models, the world): plain in-memory objects with
// a handle and the properties the project's code reads or writes, settable by a caller.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using GTA.Math;
using GTA.Native;

namespace GTA
{
	public abstract class PoolObject
	{
		static readonly Dictionary<int, PoolObject> pool = new Dictionary<int, PoolObject>();
		static int nextHandle = 1;

		public int Handle { get; }

		protected PoolObject()
		{
			Handle = nextHandle++;
			pool[Handle] = this;
		}

		public static PoolObject FromHandle(int handle) => pool.TryGetValue(handle, out var found) ? found : null;

		/// <summary>Every object that exists now.</summary>
		public static IEnumerable<PoolObject> All => pool.Values.ToList();

		internal static void Clear() => pool.Clear();

		/// <summary>
		/// Exists only checks this in-memory table, where the library asks the game; an object
		/// counts as existing until Delete or Clear removes it.
		/// </summary>
		public bool Exists() => pool.ContainsKey(Handle);

		/// <summary>
		/// Delete only drops the handle from the table and calls no native, unlike the library,
		/// which deletes the game object.
		/// </summary>
		public virtual void Delete() => pool.Remove(Handle);

		public override string ToString() => GetType().Name + "(" + Handle + ")";
	}

	public abstract class Entity : PoolObject
	{
		protected Entity(Model model, Vector3 position, float heading)
		{
			Model = model;
			Position = position;
			Heading = heading;
		}

		public Model Model { get; set; }
		public Vector3 Position { get; set; }
		public Vector3 Rotation { get; set; }
		public float Heading { get => Rotation.Z; set => Rotation = new Vector3(Rotation.X, Rotation.Y, value); }
		public Vector3 Velocity { get; set; }
		public float Speed { get; set; }
		public bool IsDead { get; set; }
		public bool IsAlive => !IsDead;
		public bool IsPersistent { get; set; } = true;
		public bool DamagedByAnyWeapon { get; set; }
		public Blip AttachedBlip { get; private set; }

		public bool HasBeenDamagedByAnyWeapon() => DamagedByAnyWeapon;

		/// <summary>
		/// This only clears the flag; the library also tells the game, through a native, that the
		/// entity is no longer needed.
		/// </summary>
		public void MarkAsNoLongerNeeded() => IsPersistent = false;

		public Blip AddBlip() => AttachedBlip = new Blip(this);

		internal void RemoveBlip(Blip blip)
		{
			if (AttachedBlip == blip)
				AttachedBlip = null;
		}

		IntPtr memoryAddress;

		/// <summary>A zeroed block holding at +0x20 a pointer to a second block whose +0x18 holds the model hash.</summary>
		public IntPtr MemoryAddress
		{
			get
			{
				// Unlike the library, which returns the entity's address in game memory, this
				// allocates two blocks on the first read and fills in only the model hash.
				if (memoryAddress == IntPtr.Zero)
				{
					memoryAddress = ZeroedBlock();
					IntPtr modelInfo = ZeroedBlock();
					Marshal.WriteInt64(modelInfo, 0x18, (uint)Model.Hash);
					Marshal.WriteInt64(memoryAddress, 0x20, modelInfo.ToInt64());
				}
				return memoryAddress;
			}
		}

		static IntPtr ZeroedBlock()
		{
			IntPtr block = Marshal.AllocHGlobal(0x40);
			for (int i = 0; i < 0x40; i += 8)
				Marshal.WriteInt64(block, i, 0);
			return block;
		}
	}

	public sealed class Ped : Entity
	{
		public Ped(Model model, Vector3 position, float heading) : base(model, position, heading) { }

		public bool IsInCombat { get; set; }
		public bool IsShooting { get; set; }
		public Ped CombatTarget { get; set; }
		public Vehicle CurrentVehicle { get; set; }
		public RelationshipGroup RelationshipGroup { get; set; }
		public float MaxDrivingSpeed { get; set; }
		public float DrivingSpeed { get; set; }
		public TaskInvoker Task => new TaskInvoker(this);
		public WeaponCollection Weapons { get; } = new WeaponCollection();

		public bool IsInCombatAgainst(Ped target) => IsInCombat && CombatTarget == target;
	}

	public sealed class Vehicle : Entity
	{
		public Vehicle(Model model, Vector3 position, float heading) : base(model, position, heading) { }

		public Ped Driver { get; set; }
	}

	public sealed class Prop : Entity
	{
		public Prop(Model model, Vector3 position, float heading) : base(model, position, heading) { }
	}

	public sealed class Camera : PoolObject
	{
		public Vector3 Position { get; set; }
		public Vector3 Rotation { get; set; }
		public float FieldOfView { get; set; }
		public bool IsAttached { get; set; }
		public bool IsPointing { get; set; }

		public void Detach() => IsAttached = false;

		public void StopPointing() => IsPointing = false;

		/// <summary>Passes the shake by name, as SHAKE_CAM takes it; here the name is the enum member's.</summary>
		public void Shake(CameraShake shakeType, float amplitude) => Function.Call(Hash.SHAKE_CAM, this, shakeType.ToString(), amplitude);
	}

	public sealed class Blip : PoolObject
	{
		public Blip(Entity entity) { Entity = entity; }

		public Entity Entity { get; }
		public BlipSprite Sprite { get; set; }
		public BlipColor Color { get; set; }
		public string Name { get; set; }
		public float Scale { get; set; }
		public bool IsShortRange { get; set; }
		public BlipDisplayType DisplayType { get; set; }
		public int Alpha { get; set; } = 255;

		public override void Delete()
		{
			base.Delete();
			Entity?.RemoveBlip(this);
		}
	}

	/// <summary>The tasks given to a ped; FightAgainst puts it in combat against the target.</summary>
	public sealed class TaskInvoker
	{
		readonly Ped ped;

		internal TaskInvoker(Ped ped) { this.ped = ped; }

		public void FightAgainst(Ped target)
		{
			ped.IsInCombat = true;
			ped.CombatTarget = target;
		}
	}

	public sealed class WeaponCollection
	{
		/// <summary>Each weapon given, with its ammo.</summary>
		public Dictionary<WeaponHash, int> Given { get; } = new Dictionary<WeaponHash, int>();

		/// <summary>
		/// equipNow and isAmmoLoaded are ignored and no native is called, while the library gives
		/// the weapon through GIVE_WEAPON_TO_PED.
		/// </summary>
		public void Give(WeaponHash weapon, int ammoCount, bool equipNow, bool isAmmoLoaded) => Given[weapon] = ammoCount;
	}

	public struct RelationshipGroup
	{
		public RelationshipGroup(int hash) { Hash = hash; }

		public int Hash { get; }

		public static explicit operator RelationshipGroup(int hash) => new RelationshipGroup(hash);
	}

	/// <summary>A model hash. Its loading state is asked of the streaming natives, as the game does.</summary>
	public struct Model : IEquatable<Model>
	{
		public Model(int hash) { Hash = hash; }
		public Model(string name) : this(unchecked((int)Game.GenerateHash(name))) { }
		public Model(PedHash hash) : this(unchecked((int)hash)) { }
		public Model(VehicleHash hash) : this(unchecked((int)hash)) { }

		public int Hash { get; }

		public bool IsValid => Function.Call<bool>(Native.Hash.IS_MODEL_VALID, Hash);
		public bool IsInCdImage => Function.Call<bool>(Native.Hash.IS_MODEL_IN_CDIMAGE, Hash);
		public bool IsLoaded => Function.Call<bool>(Native.Hash.HAS_MODEL_LOADED, Hash);

		/// <summary>Asks for the model and waits until it has loaded or the timeout has passed.</summary>
		public bool Request(int timeout)
		{
			Function.Call(Native.Hash.REQUEST_MODEL, Hash);
			int end = Game.GameTime + timeout;
			while (!IsLoaded && Game.GameTime < end)
				Script.Wait(0);
			return IsLoaded;
		}

		public void MarkAsNoLongerNeeded() => Function.Call(Native.Hash.SET_MODEL_AS_NO_LONGER_NEEDED, Hash);

		public static implicit operator Model(int hash) => new Model(hash);
		public static implicit operator Model(string name) => new Model(name);
		public static implicit operator Model(PedHash hash) => new Model(hash);
		public static implicit operator Model(VehicleHash hash) => new Model(hash);
		public static explicit operator PedHash(Model model) => (PedHash)model.Hash;
		public static explicit operator VehicleHash(Model model) => (VehicleHash)model.Hash;

		public static bool operator ==(Model left, Model right) => left.Hash == right.Hash;
		public static bool operator !=(Model left, Model right) => left.Hash != right.Hash;

		public bool Equals(Model other) => Hash == other.Hash;
		public override bool Equals(object obj) => obj is Model other && Equals(other);
		public override int GetHashCode() => Hash;
		public override string ToString() => ((uint)Hash).ToString();
	}

	public struct RaycastResult
	{
		public RaycastResult(Entity hitEntity) { HitEntity = hitEntity; }

		public Entity HitEntity { get; }
	}

	public static class World
	{
		/// <summary>What GetCrosshairCoordinates reports as hit; a caller sets it.</summary>
		public static Entity CrosshairEntity { get; set; }

		public static Camera RenderingCamera { get; set; }

		/// <summary>Goes through CREATE_PED, so a handler can make creation fail (null).</summary>
		public static Ped CreatePed(Model model, Vector3 position, float heading = 0f) => Function.Call<Ped>(Hash.CREATE_PED, 4, model, position.X, position.Y, position.Z, heading, false, false);

		/// <summary>Goes through CREATE_VEHICLE, so a handler can make creation fail (null).</summary>
		public static Vehicle CreateVehicle(Model model, Vector3 position, float heading = 0f) => Function.Call<Vehicle>(Hash.CREATE_VEHICLE, model, position.X, position.Y, position.Z, heading, false, false, false);

		/// <summary>
		/// dynamic is ignored and no native is called or logged, so, unlike in the library, this
		/// creation never fails for a model that has not loaded.
		/// </summary>
		public static Prop CreatePropNoOffset(Model model, Vector3 position, Vector3 rotation, bool dynamic) => new Prop(model, position, rotation.Z) { Rotation = rotation };

		public static Prop[] GetNearbyProps(Vector3 position, float radius) =>
			PoolObject.All.OfType<Prop>().Where(p => (p.Position - position).Length() <= radius).ToArray();

		public static RaycastResult GetCrosshairCoordinates() => new RaycastResult(CrosshairEntity);

		/// <summary>Draws nothing: recorded as a call of DRAW_MARKER, the native it stands for.</summary>
		public static void DrawMarker(MarkerType type, Vector3 pos, Vector3 dir, Vector3 rot, Vector3 scale, Color color) =>
			Function.Call(Hash.DRAW_MARKER, type, pos.X, pos.Y, pos.Z, dir.X, dir.Y, dir.Z, rot.X, rot.Y, rot.Z, scale.X, scale.Y, scale.Z, (int)color.R, (int)color.G, (int)color.B, (int)color.A);
	}
}
