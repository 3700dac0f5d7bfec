/*
 * Models a vehicle as three point bodies (a chassis and two wheels) grouped in a ComposedBody and
 * tied by three internal spring–damper links, plus a stiffer link used only for wheel–board
 * contact. Static factories pick a power, braking, rotation and wheelbase profile per BikeType and
 * hand it to the one protected constructor. A caller drives a step through applyGravity,
 * iterateSprings, the three collide methods, rotate and update, and switches drive mode with
 * setState, which on CRASHED detaches the chassis. Scratch vectors and rectangles are shared
 * fields, so values written into them by one call are overwritten by the next.
 */
using System;
using BikeraceWP.engine;
using BikeraceWP.common;
using BikeraceWP.engine.physics;

namespace BikeraceWP.bikerace{
	public class Bike
	{
		/// <summary>
		/// Also the contact threshold: collideBodyToBoard treats a body closer than this to the
		/// board line as touching.
		/// </summary>
		public const float WHEEL_RADIUS = 0.1F;
		// Chassis
		protected const float CHASSIS_HEIGHT = 0.42F;
		// Wheels
		protected const float WHEEL_FRONT_DISPLACEMENT_X_TO_CHASSIS = +0.17F;
		/// <summary>
		/// Offsets of each wheel from the chassis along x; the vertical gap is fixed by
		/// CHASSIS_HEIGHT and WHEEL_RADIUS.
		/// </summary>
		protected const float WHEEL_BACK_DISPLACEMENT_X_TO_CHASSIS  = -0.20F;
		/// <summary>
		/// Wider wheelbase used only by BEAT, both at construction and when
		/// setPositionAndVelocities re-places the wheels.
		/// </summary>
		protected const float WHEEL_FRONT_DISPLACEMENT_X_TO_CHASSIS_BEAT = +0.25F;
		protected const float WHEEL_BACK_DISPLACEMENT_X_TO_CHASSIS_BEAT  = -0.285F;
		// Mass of each part of the bike
		protected const float CHASSIS_WEIGHT = 1.0F; // 1kg
		protected const float WHEEL_FRONT_WEIGHT = 1.0F; // 1kg
		protected const float WHEEL_BACK_WEIGHT = 1.0F; // 1kg
		// Other properties
		protected const float FILTER_ROTATION_K = 15.0F;
		protected const float REGULAR_ROTATION_SENSIBILITY = 1.0F;
		/// <summary>
		/// ACROBATIC scales rotation input by 1.5 instead of 1.
		/// </summary>
		protected const float ACROBATIC_ROTATION_SENSIBILITY = 1.5F;
		/// <summary>
		/// Below a speed along the board of MAX_POWER/MAX_ACCELERATION (44/16 = 2.75 here, 132/32 =
		/// 4.125 for SUPER) drive gives constant acceleration; above it acceleration falls as power
		/// over speed.
		/// </summary>
		protected const float REGULAR_BIKE_MAX_POWER = 44.0F;
		protected const float REGULAR_BIKE_MAX_ACCELERATION = 16.0F;
		protected const float REGULAR_BIKE_MAX_BRAKING = 12F;
		/// <summary>
		/// Back-wheel spin set, negated, when entering ACCELERATING.
		/// </summary>
		protected const float REGULAR_BIKE_MAX_WHEEL_ROTATION = 2000F;
		protected const float SUPER_BIKE_MAX_POWER = 132.0F;
		protected const float SUPER_BIKE_MAX_ACCELERATION = 32.0F;
		protected const float SUPER_BIKE_MAX_BRAKING = 12F;
		protected const float SUPER_BIKE_MAX_WHEEL_ROTATION = 2000F;

		protected const float SPRING_SHOCK_ABSORBER_INTERNAL_W0 = 40.0F;
		protected const float SPRING_SHOCK_ABSORBER_INTERNAL_KSI = 0.5F;
		/// <summary>
		/// Standard spring–damper sizing for a 1 kg mass from natural frequency and damping ratio:
		/// K = 40²·1 = 1600, C = 2·40·1·0.5 = 40.
		/// </summary>
		protected const float SPRING_SHOCK_ABSORBER_INTERNAL_K = (SPRING_SHOCK_ABSORBER_INTERNAL_W0*SPRING_SHOCK_ABSORBER_INTERNAL_W0*WHEEL_BACK_WEIGHT);
		protected const float SPRING_SHOCK_ABSORBER_INTERNAL_C = (2*SPRING_SHOCK_ABSORBER_INTERNAL_W0*WHEEL_BACK_WEIGHT*SPRING_SHOCK_ABSORBER_INTERNAL_KSI);

		protected const float SPRING_SHOCK_ABSORBER_EXTERNAL_W0 = 70.0F;
		protected const float SPRING_SHOCK_ABSORBER_EXTERNAL_KSI = 0.8F;
		/// <summary>
		/// Wheel–board link: K = 70²·1 = 4900, C = 2·70·1·0.8 = 112, stiffer and more damped than
		/// the internal links.
		/// </summary>
		protected const float SPRING_SHOCK_ABSORBER_EXTERNAL_K = (SPRING_SHOCK_ABSORBER_EXTERNAL_W0*SPRING_SHOCK_ABSORBER_EXTERNAL_W0*WHEEL_BACK_WEIGHT);
		protected const float SPRING_SHOCK_ABSORBER_EXTERNAL_C = (2*SPRING_SHOCK_ABSORBER_EXTERNAL_W0*WHEEL_BACK_WEIGHT*SPRING_SHOCK_ABSORBER_EXTERNAL_KSI);
		/// <summary>
		/// Passed to the wheel–board link as its distance argument; it equals WHEEL_RADIUS, the
		/// contact threshold.
		/// </summary>
		protected const float SPRING_SHOCK_ABSORBER_DIST_EQUILIBRIUM_WHEEL_BOARD = 0.1F;

		/// <summary>
		/// Padding added to boxes before exact tests: the chassis margin serves whole-bike and
		/// chassis checks, the wheel margin serves wheel checks and getBoundingBox.
		/// </summary>
		protected const float COLLISION_SAFE_DISTANCE_CHASSIS  = 0.38F;
		protected const float COLLISION_SAFE_DISTANCE_WHEELS   = 0.20F;
		// ************** classes ************** #
		public enum BikeType { REGULAR, SUPER, KIDS, GHOST, NINJA, COP, RETRO, BRONZE, SILVER, GOLD, GIRL, ACROBATIC, BEAT, SPAM};
		/// <summary>
		/// The state field starts at ACCELERATING, the enum's zero value, without setState's
		/// wheel-spin side effect until setState is first called.
		/// </summary>
		public enum BikeState { ACCELERATING, BRAKING, IDLE, CRASHED};

		public Body bodyChassis;
		public Body bodyWheelFront;
		public Body bodyWheelBack;

		// Physics
		protected SpringShockAbsorber springShockChassisWheelFront;
		protected SpringShockAbsorber springShockChassisWheelBack;
		protected SpringShockAbsorber springShockBetweenWheels;
		protected SpringShockAbsorber springShockAbsorberWheelBoard;
		/// <summary>
		/// Holds the parts that gravity, rotation and integration act on together;
		/// setState(CRASHED) removes the chassis from it and nothing here adds it back.
		/// </summary>
		protected ComposedBody composedBody;
		// Attributes
		protected float maxPower;
		protected float maxAcceleration;
		protected float maxBraking;
		protected float rotationSensibility;
		protected float maxWheelRotation;
		/// <summary>
		/// When true, checkFatalCollision returns false without testing.
		/// </summary>
		protected bool indestructible;
		/// <summary>
		/// The initializer is replaced by the constructor argument; when false,
		/// collideChassisToBoard returns 0 without testing.
		/// </summary>
		protected bool collidable = true;
		/// <summary>
		/// Also read by setPositionAndVelocities to choose the BEAT wheelbase.
		/// </summary>
		protected BikeType type;
		// Control attributes
		protected BikeState state;
		//aux variables
		protected Vector2D auxVector = new Vector2D();
		/// <summary>
		/// Shared scratch objects: collideBodyToBoard aliases auxVector through auxVector4,
		/// checkFatalCollision overwrites auxVector, and both box tests overwrite auxRectF.
		/// </summary>
		protected Vector2D auxVector2 = new Vector2D();
		protected Vector2D auxVector3 = new Vector2D();
		protected Vector2D auxVector4 = new Vector2D();
		protected RectF auxRectF = new RectF();
		protected RectF auxAABB = new RectF();
		/// <summary>
		/// Very heavy body that collideBodyToBoard moves to the contact point before applying the
		/// wheel–board link between it and the touching body.
		/// </summary>
		protected Body auxBodyBoard = new Body(new Vector2D(), new Vector2D(), 1e9F, 0,0);

		/// <summary>
		/// Lays out the chassis CHASSIS_HEIGHT above position and each wheel WHEEL_RADIUS above it
		/// at the given x offsets, all at zero velocity, then builds each internal link with the
		/// distance between its two bodies in that layout.
		/// </summary>
		protected Bike(BikeType type, float power, float maxAcceleration, float maxBraking, float rotationSensibility, float maxWheelRotation, Vector2D position,
                       float frontWheelDisplacement , float backWheelDisplacement, bool indestructible, bool collidable)
		{
			Vector2D zeroVelocity = new Vector2D();
			auxVector.set(0F,CHASSIS_HEIGHT).add(position);
			this.bodyChassis = new Body(auxVector, zeroVelocity, CHASSIS_WEIGHT, 0, 0);
			auxVector.set(frontWheelDisplacement , WHEEL_RADIUS).add(position);
			this.bodyWheelFront = new Body(auxVector, zeroVelocity, WHEEL_FRONT_WEIGHT, 0, 0);
			auxVector.set(backWheelDisplacement , WHEEL_RADIUS).add(position);
			this.bodyWheelBack = new Body(auxVector, zeroVelocity, WHEEL_BACK_WEIGHT, 0, 0);

			this.composedBody = new ComposedBody();
			this.composedBody.addBodyPart(this.bodyChassis);
			this.composedBody.addBodyPart(this.bodyWheelFront);
			this.composedBody.addBodyPart(this.bodyWheelBack);

			this.rotationSensibility = rotationSensibility;
			this.maxPower = power;
			this.maxAcceleration = maxAcceleration;
			this.maxBraking = maxBraking;
			this.maxWheelRotation = maxWheelRotation;
			this.indestructible = indestructible;
			this.collidable = collidable;
			this.type = type;

			//inicializando amortecedores internos
			float distFrontWheelToChassis = (float)System.Math.Sqrt(System.Math.Pow(CHASSIS_HEIGHT-WHEEL_RADIUS, 2) + System.Math.Pow(frontWheelDisplacement, 2));
			// Each chassis-to-wheel distance is the hypotenuse of the vertical gap 0.42 − 0.1 =
			// 0.32 and the wheel's x offset: regular offsets give front ≈ 0.362 and back ≈ 0.377,
			// BEAT gives ≈ 0.406 and ≈ 0.428.
			float distBackWheelToChassis = (float)System.Math.Sqrt(System.Math.Pow(CHASSIS_HEIGHT-WHEEL_RADIUS, 2) + System.Math.Pow(backWheelDisplacement, 2));
			// Both wheels start at the same height, so only x differs: 0.17 − (−0.20) = 0.37, or
			// 0.535 for BEAT.
			float distWheelsToWheels = frontWheelDisplacement - backWheelDisplacement;
			this.springShockChassisWheelFront = new SpringShockAbsorber(SPRING_SHOCK_ABSORBER_INTERNAL_K, SPRING_SHOCK_ABSORBER_INTERNAL_C, distFrontWheelToChassis);
			this.springShockChassisWheelBack = new SpringShockAbsorber(SPRING_SHOCK_ABSORBER_INTERNAL_K, SPRING_SHOCK_ABSORBER_INTERNAL_C, distBackWheelToChassis);
			this.springShockBetweenWheels = new SpringShockAbsorber(SPRING_SHOCK_ABSORBER_INTERNAL_K, SPRING_SHOCK_ABSORBER_INTERNAL_C, distWheelsToWheels);
			// inicializando amortecedor externo
			this.springShockAbsorberWheelBoard = new SpringShockAbsorber(SPRING_SHOCK_ABSORBER_EXTERNAL_K, SPRING_SHOCK_ABSORBER_EXTERNAL_C, SPRING_SHOCK_ABSORBER_DIST_EQUILIBRIUM_WHEEL_BOARD);
		}


		// ********* Facotry Methods ********* \\
		public static Bike create(BikeType type, Vector2D position)
		{
			// Dispatches to the per-type factory; the default branch gives the regular profile for
			// values outside the enum.
			if(position == null) throw new ArgumentNullException("Position canno be null!");
			switch(type)
			{
				case BikeType.REGULAR:
					return createRegular(position);
				case BikeType.KIDS:
					return createKids(position);
				case BikeType.SUPER:
					return createSuper(position);
				case BikeType.GHOST:
					return createGhost(position);
				case BikeType.NINJA:
					return createNinja(position);
				case BikeType.COP:
					return createCop(position);
				case BikeType.RETRO:
					return createRetro(position);
				case BikeType.BRONZE:
					return createBronze(position);
				case BikeType.SILVER:
					return createSilver(position);
				case BikeType.GOLD:
					return createGold(position);
				case BikeType.GIRL:
					return createGirl(position);
				case BikeType.ACROBATIC:
					return createAcrobatic(position);
				case BikeType.BEAT:
					return createBeat(position);
				case BikeType.SPAM:
					return createSpam(position);
				default:
					return createRegular(position);
			}
		}

		/// <summary>
		/// Indestructible and non-collidable: checkFatalCollision returns false and
		/// collideChassisToBoard returns 0 for this bike.
		/// </summary>
		public static Bike createGhost(Vector2D position)
		{
			if(position == null) throw new ArgumentNullException("Position cannot be null!");
			return new Bike(BikeType.GHOST, REGULAR_BIKE_MAX_POWER, REGULAR_BIKE_MAX_ACCELERATION, REGULAR_BIKE_MAX_BRAKING, REGULAR_ROTATION_SENSIBILITY, REGULAR_BIKE_MAX_WHEEL_ROTATION, position,  WHEEL_FRONT_DISPLACEMENT_X_TO_CHASSIS, WHEEL_BACK_DISPLACEMENT_X_TO_CHASSIS, true, false);
		}
		/// <summary>
		/// Indestructible, yet the chassis still collides with boards.
		/// </summary>
		public static Bike createKids(Vector2D position)
		{
			if(position == null) throw new ArgumentNullException("Position cannot be null!");
			return new Bike(BikeType.KIDS, REGULAR_BIKE_MAX_POWER, REGULAR_BIKE_MAX_ACCELERATION, REGULAR_BIKE_MAX_BRAKING, REGULAR_ROTATION_SENSIBILITY, REGULAR_BIKE_MAX_WHEEL_ROTATION, position,  WHEEL_FRONT_DISPLACEMENT_X_TO_CHASSIS, WHEEL_BACK_DISPLACEMENT_X_TO_CHASSIS, true, true);
		}
		/// <summary>
		/// Destructible with chassis contact off; NINJA, COP, RETRO, BRONZE, SILVER, GOLD, GIRL and
		/// SPAM pass exactly the same arguments apart from the type.
		/// </summary>
		public static Bike createRegular(Vector2D position)
		{
			if(position == null) throw new ArgumentNullException("Position cannot be null!");
			return new Bike(BikeType.REGULAR, REGULAR_BIKE_MAX_POWER, REGULAR_BIKE_MAX_ACCELERATION, REGULAR_BIKE_MAX_BRAKING, REGULAR_ROTATION_SENSIBILITY, REGULAR_BIKE_MAX_WHEEL_ROTATION, position, WHEEL_FRONT_DISPLACEMENT_X_TO_CHASSIS, WHEEL_BACK_DISPLACEMENT_X_TO_CHASSIS, false, false);
		}
		/// <summary>
		/// Three times the power (132), twice the acceleration (32), same braking and spin cap;
		/// indestructible with chassis contact on.
		/// </summary>
		public static Bike createSuper(Vector2D position)
		{
			if(position == null) throw new ArgumentNullException("Position cannot be null!");
			return new Bike(BikeType.SUPER, SUPER_BIKE_MAX_POWER, SUPER_BIKE_MAX_ACCELERATION, SUPER_BIKE_MAX_BRAKING, REGULAR_ROTATION_SENSIBILITY, SUPER_BIKE_MAX_WHEEL_ROTATION, position, WHEEL_FRONT_DISPLACEMENT_X_TO_CHASSIS, WHEEL_BACK_DISPLACEMENT_X_TO_CHASSIS, true, true);
		}

		public static Bike createNinja(Vector2D position)
		{
			if(position == null) throw new ArgumentNullException("Position cannot be null!");
			return new Bike(BikeType.NINJA, REGULAR_BIKE_MAX_POWER, REGULAR_BIKE_MAX_ACCELERATION, REGULAR_BIKE_MAX_BRAKING, REGULAR_ROTATION_SENSIBILITY, REGULAR_BIKE_MAX_WHEEL_ROTATION, position, WHEEL_FRONT_DISPLACEMENT_X_TO_CHASSIS, WHEEL_BACK_DISPLACEMENT_X_TO_CHASSIS, false, false);
		}
		public static Bike createCop(Vector2D position)
		{
			if(position == null) throw new ArgumentNullException("Position cannot be null!");
			return new Bike(BikeType.COP, REGULAR_BIKE_MAX_POWER, REGULAR_BIKE_MAX_ACCELERATION, REGULAR_BIKE_MAX_BRAKING, REGULAR_ROTATION_SENSIBILITY, REGULAR_BIKE_MAX_WHEEL_ROTATION, position, WHEEL_FRONT_DISPLACEMENT_X_TO_CHASSIS, WHEEL_BACK_DISPLACEMENT_X_TO_CHASSIS, false, false);
		}
		public static Bike createRetro(Vector2D position)
		{
			if(position == null) throw new ArgumentNullException("Position cannot be null!");
			return new Bike(BikeType.RETRO, REGULAR_BIKE_MAX_POWER, REGULAR_BIKE_MAX_ACCELERATION, REGULAR_BIKE_MAX_BRAKING, REGULAR_ROTATION_SENSIBILITY, REGULAR_BIKE_MAX_WHEEL_ROTATION, position,  WHEEL_FRONT_DISPLACEMENT_X_TO_CHASSIS, WHEEL_BACK_DISPLACEMENT_X_TO_CHASSIS, false, false);
		}
		public static Bike createBronze(Vector2D position)
		{
			if(position == null) throw new ArgumentNullException("Position cannot be null!");
			return new Bike(BikeType.BRONZE, REGULAR_BIKE_MAX_POWER, REGULAR_BIKE_MAX_ACCELERATION, REGULAR_BIKE_MAX_BRAKING, REGULAR_ROTATION_SENSIBILITY, REGULAR_BIKE_MAX_WHEEL_ROTATION, position,  WHEEL_FRONT_DISPLACEMENT_X_TO_CHASSIS, WHEEL_BACK_DISPLACEMENT_X_TO_CHASSIS, false, false);
		}
		public static Bike createSilver(Vector2D position)
		{
			if(position == null) throw new ArgumentNullException("Position cannot be null!");
			return new Bike(BikeType.SILVER, REGULAR_BIKE_MAX_POWER, REGULAR_BIKE_MAX_ACCELERATION, REGULAR_BIKE_MAX_BRAKING, REGULAR_ROTATION_SENSIBILITY, REGULAR_BIKE_MAX_WHEEL_ROTATION, position,  WHEEL_FRONT_DISPLACEMENT_X_TO_CHASSIS, WHEEL_BACK_DISPLACEMENT_X_TO_CHASSIS, false, false);
		}
		public static Bike createGold(Vector2D position)
		{
			if(position == null) throw new ArgumentNullException("Position cannot be null!");
			return new Bike(BikeType.GOLD, REGULAR_BIKE_MAX_POWER, REGULAR_BIKE_MAX_ACCELERATION, REGULAR_BIKE_MAX_BRAKING, REGULAR_ROTATION_SENSIBILITY, REGULAR_BIKE_MAX_WHEEL_ROTATION, position,  WHEEL_FRONT_DISPLACEMENT_X_TO_CHASSIS, WHEEL_BACK_DISPLACEMENT_X_TO_CHASSIS, false, false);
		}
		public static Bike createGirl(Vector2D position)
		{
			if(position == null) throw new ArgumentNullException("Position cannot be null!");
			return new Bike(BikeType.GIRL, REGULAR_BIKE_MAX_POWER, REGULAR_BIKE_MAX_ACCELERATION, REGULAR_BIKE_MAX_BRAKING, REGULAR_ROTATION_SENSIBILITY, REGULAR_BIKE_MAX_WHEEL_ROTATION, position,  WHEEL_FRONT_DISPLACEMENT_X_TO_CHASSIS, WHEEL_BACK_DISPLACEMENT_X_TO_CHASSIS, false, false);
		}
		/// <summary>
		/// Same as regular except rotation input is scaled by 1.5.
		/// </summary>
		public static Bike createAcrobatic(Vector2D position)
		{
			if(position == null) throw new ArgumentNullException("Position cannot be null!");
			return new Bike(BikeType.ACROBATIC, REGULAR_BIKE_MAX_POWER, REGULAR_BIKE_MAX_ACCELERATION, REGULAR_BIKE_MAX_BRAKING, ACROBATIC_ROTATION_SENSIBILITY, REGULAR_BIKE_MAX_WHEEL_ROTATION, position,  WHEEL_FRONT_DISPLACEMENT_X_TO_CHASSIS, WHEEL_BACK_DISPLACEMENT_X_TO_CHASSIS, false, false);
		}
		/// <summary>
		/// Same as regular except the wider wheelbase, which also lengthens the internal links'
		/// distances.
		/// </summary>
		public static Bike createBeat(Vector2D position)
		{
			if(position == null) throw new ArgumentNullException("Position cannot be null!");
			return new Bike(BikeType.BEAT, REGULAR_BIKE_MAX_POWER, REGULAR_BIKE_MAX_ACCELERATION, REGULAR_BIKE_MAX_BRAKING, REGULAR_ROTATION_SENSIBILITY, REGULAR_BIKE_MAX_WHEEL_ROTATION, position,  WHEEL_FRONT_DISPLACEMENT_X_TO_CHASSIS_BEAT, WHEEL_BACK_DISPLACEMENT_X_TO_CHASSIS_BEAT, false, false);
		}
		public static Bike createSpam(Vector2D position)
		{
			if(position == null) throw new ArgumentNullException("Position cannot be null!");
			return new Bike(BikeType.SPAM, REGULAR_BIKE_MAX_POWER, REGULAR_BIKE_MAX_ACCELERATION, REGULAR_BIKE_MAX_BRAKING, REGULAR_ROTATION_SENSIBILITY, REGULAR_BIKE_MAX_WHEEL_ROTATION, position,  WHEEL_FRONT_DISPLACEMENT_X_TO_CHASSIS,  WHEEL_BACK_DISPLACEMENT_X_TO_CHASSIS, false, false);
		}

		public void applyGravity(Vector2D gravity, float dt)
		{
			if(gravity == null) throw new ArgumentNullException("Gravity cannot be null!");
			// Delegates to composedBody, which no longer holds the chassis after a crash.
			this.composedBody.applyAcceleration(gravity, dt);
		}

		/// <summary>
		/// Coarse test: pads both the box around the three body positions and the board's box by
		/// 0.38 and checks overlap. A false result implies every per-body
		/// checkBoardCollisionPossible test against this board is also false, since those pad the
		/// board by at most 0.38.
		/// </summary>
		public bool checkAnyCollisionPossible(Board board)
		{
			if(board == null) throw new ArgumentNullException("Board cannot be null!");
			// Getting the AABB of the composed structure
			auxAABB.left = Math.Min(bodyChassis.position.x, Math.Min(bodyWheelBack.position.x, bodyWheelFront.position.x))-COLLISION_SAFE_DISTANCE_CHASSIS;
			auxAABB.right = Math.Max(bodyChassis.position.x, Math.Max(bodyWheelBack.position.x, bodyWheelFront.position.x))+COLLISION_SAFE_DISTANCE_CHASSIS;
			auxAABB.top = Math.Min(bodyChassis.position.y, Math.Min(bodyWheelBack.position.y, bodyWheelFront.position.y))-COLLISION_SAFE_DISTANCE_CHASSIS;
			auxAABB.bottom = Math.Max(bodyChassis.position.y, Math.Max(bodyWheelBack.position.y, bodyWheelFront.position.y))+COLLISION_SAFE_DISTANCE_CHASSIS;

			// Getting the AABB of the board
			if(board.v1.x < board.v2.x)
			{
				// Endpoints can come in either order, so min and max are chosen per axis before
				// padding.
				auxRectF.left = board.v1.x - COLLISION_SAFE_DISTANCE_CHASSIS;
				auxRectF.right = board.v2.x + COLLISION_SAFE_DISTANCE_CHASSIS;
			}
			else
			{
				auxRectF.left = board.v2.x - COLLISION_SAFE_DISTANCE_CHASSIS;
				auxRectF.right = board.v1.x + COLLISION_SAFE_DISTANCE_CHASSIS;
			}
			if(board.v1.y < board.v2.y)
			{
				auxRectF.top = board.v1.y - COLLISION_SAFE_DISTANCE_CHASSIS;
				auxRectF.bottom = board.v2.y + COLLISION_SAFE_DISTANCE_CHASSIS;
			}
			else
			{
				auxRectF.top = board.v2.y - COLLISION_SAFE_DISTANCE_CHASSIS;
				auxRectF.bottom = board.v1.y + COLLISION_SAFE_DISTANCE_CHASSIS;
			}
			return this.auxAABB.intersect(auxRectF);
		}

		/// <summary>
		/// Crash test for the chassis, skipped when already crashed or indestructible and only
		/// tried when the chassis lies in the padded board box. It is fatal if the board segment
		/// crosses either chassis-to-wheel segment, or if the chassis is within 0.05 of the point
		/// Utils.projectionPointOnLine returns for it.
		/// </summary>
		public bool checkFatalCollision(Board board)
		{
			if(board == null) throw new ArgumentNullException("Board cannot be null!");
			if(this.state != BikeState.CRASHED && ! this.indestructible)
			{
				if(checkBoardCollisionPossible(this.bodyChassis, board, COLLISION_SAFE_DISTANCE_CHASSIS ))
				{
					if(Utils.checkLinesCrossing(board.v1, board.v2, this.bodyChassis.position, this.bodyWheelFront.position) || Utils.checkLinesCrossing(this.bodyChassis.position, this.bodyWheelBack.position, board.v1, board.v2))
						return true;
					else
					{
						// Overwrites auxVector with the offset from that point to the chassis.
						auxVector.set(Utils.projectionPointOnLine(this.bodyChassis.position, board.v1, board.v2)).sub(this.bodyChassis.position);
						return auxVector.magnitude() <= 0.05F;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Only the back wheel is driven: it counts as accelerating in ACCELERATING and braking in
		/// BRAKING. Returns the wheel–board link result, or 0 when outside the padded box or not in
		/// contact.
		/// </summary>
		public float collideBackWheelToBoard(Board board, float dt)
		{
			if(board == null) throw new ArgumentNullException("Board cannot be null!");
			if(checkBoardCollisionPossible(this.bodyWheelBack, board, COLLISION_SAFE_DISTANCE_WHEELS))
			{
				return collideBodyToBoard(this.bodyWheelBack, board, dt, (this.state == BikeState.ACCELERATING), (this.state == BikeState.BRAKING));
			}
			return 0.0F;
		}

		/// <summary>
		/// The chassis is passed as braking, so on contact it is slowed along the board by
		/// maxBraking.
		/// </summary>
		public float collideChassisToBoard(Board board, float dt)
		{
			if(board == null) throw new ArgumentNullException("Board cannot be null!");
			if(this.collidable)
			{
				if(checkBoardCollisionPossible(this.bodyChassis, board, COLLISION_SAFE_DISTANCE_CHASSIS))
				{
					return collideBodyToBoard(this.bodyChassis, board, dt, false, true);
				}
			}
			return 0.0F;
		}

		public float collideFrontWheelToBoard(Board board, float dt)
		{
			if(board == null) throw new ArgumentNullException("Board cannot be null!");
			if(checkBoardCollisionPossible(this.bodyWheelFront, board, COLLISION_SAFE_DISTANCE_WHEELS))
			{
				// The front wheel never drives, it only brakes.
				return collideBodyToBoard(this.bodyWheelFront, board, dt, false, (this.state == BikeState.BRAKING));
			}
			return 0.0F;
		}

		private float RadianToDegree(float angle)
		{
			return (float)(angle*(180.0/System.Math.PI));
		}
		//	get angle of the bike checking the front and back wheel position
		public float getAngleDegrees()
		{
			return this.RadianToDegree(this.getAngleRadians());
		}

		/// <summary>
		/// Angle of the back-to-front wheel line from the x axis via Atan2, between −π and π; level
		/// wheels give 0, a front wheel straight above the back gives π/2.
		/// </summary>
		public float getAngleRadians()
		{
			float dY = bodyWheelFront.position.y - bodyWheelBack.position.y;
			float dX = bodyWheelFront.position.x - bodyWheelBack.position.x;
			return (float) Math.Atan2(dY, dX);
		}

		public Vector2D getCenterOfMassPosition()
		{
			return this.composedBody.getCenterOfMassPosition();
		}

		public Vector2D getCenterOfMassVelocity()
		{
			return this.composedBody.getCenterOfMassVelocity();
		}

		public Vector2D getChassisPosition()
		{
			return this.bodyChassis.position;
		}
		//	get the current state of the bike: Braking, accelerating, idle
		public BikeState getState()
		{
			return this.state;
		}

		public Bike.BikeType getType()
		{
			return this.type;
		}

		public bool hasCrashed()
		{
			return this.state == BikeState.CRASHED;
		}

		/// <summary>
		/// Only the three internal links run here; the wheel–board link runs inside
		/// collideBodyToBoard. After a crash none run, so parts no longer pull on each other.
		/// </summary>
		public void iterateSprings(float dt)
		{
			if(this.state != BikeState.CRASHED)
			{
				this.springShockChassisWheelBack.apply(this.bodyChassis, this.bodyWheelBack, dt);
				this.springShockChassisWheelFront.apply(this.bodyChassis, this.bodyWheelFront, dt);
				this.springShockBetweenWheels.apply(this.bodyWheelBack, this.bodyWheelFront, dt);
			}
		}

		public void rotate(float accel, float dt, bool frontWheelTouchingGround)
		{
			if(this.state != BikeState.CRASHED)
			{
				// The step comes from composedBody, with input scaled by rotationSensibility and
				// filtered by FILTER_ROTATION_K = 15.
				float deltaAlpha = this.composedBody.rotate_calculateDeltaAlpha(accel*this.rotationSensibility, FILTER_ROTATION_K, dt);
				// With the front wheel on the ground only zero or positive steps are applied; in
				// the air any step is.
				if( ! frontWheelTouchingGround ||  deltaAlpha >= 0 )
					this.composedBody.rotate_useDeltaAlpha(deltaAlpha);
			}
		}

		/// <summary>
		/// Sets the bike to a given pose directly: chassis velocity comes from the position change,
		/// and the wheels are placed rigidly from the angle.
		/// </summary>
		public void setPositionAndVelocities(float posX, float posY, float rotationAngleRad, float dt)
		{
			if(dt != 0)
			{
				// Velocity = (new − old)/dt, built as −old, plus new, divided by dt; moving from
				// (1,2) to (1.5,2) with dt 0.1 gives (5,0). With dt 0 only the position changes
				// and the old velocity stays.
				this.bodyChassis.velocity.set(this.bodyChassis.position).mult(-1);
				this.bodyChassis.position.set(posX, posY);
				this.bodyChassis.velocity.add(this.bodyChassis.position).div(dt);
			}
			else
			{
				this.bodyChassis.position.set(posX, posY);
			}

			// a_angular_vel = (2*pi) * v_linear / (2*pi*r)
			float deltaAngleDegree = this.bodyChassis.velocity.magnitude()*dt / WHEEL_RADIUS *(180/(float)Math.PI);
			// Rolling spin: distance |v|·dt over radius 0.1 gives radians, then degrees; |v| = 5
			// and dt = 0.1 give 5 rad ≈ 286.5°, subtracted from both wheels below.
			float wheelBackDisplacement = (this.type == BikeType.BEAT) ? WHEEL_BACK_DISPLACEMENT_X_TO_CHASSIS_BEAT : WHEEL_BACK_DISPLACEMENT_X_TO_CHASSIS;
			float wheelFrontDisplacement = (this.type == BikeType.BEAT) ? WHEEL_FRONT_DISPLACEMENT_X_TO_CHASSIS_BEAT : WHEEL_FRONT_DISPLACEMENT_X_TO_CHASSIS;

			// The offset (x displacement, −0.32) is each wheel's layout position relative to the
			// chassis (WHEEL_RADIUS − CHASSIS_HEIGHT), rotated by the pose angle; wheel velocities
			// are left unchanged.
			auxVector.set(wheelBackDisplacement, -0.32F).rotate(rotationAngleRad).add(this.bodyChassis.position);
			this.bodyWheelBack.position.set(auxVector);
			this.bodyWheelBack.rotationAngle -= deltaAngleDegree;
			auxVector.set(wheelFrontDisplacement, -0.32F).rotate(rotationAngleRad).add(this.bodyChassis.position);
			this.bodyWheelFront.position.set(auxVector);
			this.bodyWheelFront.rotationAngle -= deltaAngleDegree;

		}

		public void setState(BikeState state)
		{
			this.state = state;
			switch(this.state)
			{
				case BikeState.ACCELERATING:
					// Back wheel spins at −maxWheelRotation, which is −2000 for every profile.
					this.bodyWheelBack.rotationalVelocity = -this.maxWheelRotation;
					break;
				case BikeState.BRAKING:
					// Braking zeroes both wheels' spin.
					this.bodyWheelBack.rotationalVelocity = 0;
					this.bodyWheelFront.rotationalVelocity = 0;
					break;
				case BikeState.CRASHED:
					// Leaving CRASHED later does not re-add the chassis.
					composedBody.removeBodyPart(this.bodyChassis);
					break;
				// IDLE leaves wheel spins as they were.
				default:
					break;
			}
		}

		public void update(float dt)
		{
			this.composedBody.update(dt);
		}

			// Class Methosd

		protected bool checkBoardCollisionPossible(Body body, Board board, float safeDistance)
		{
			// Getting the AABB of the board
			if(board.v1.x < board.v2.x)
			{
				// Per-body test: is the body's point inside the board's box padded by safeDistance
				// (0.20 for wheels, 0.38 for the chassis)? Overwrites auxRectF.
				auxRectF.left = board.v1.x - safeDistance;
				auxRectF.right = board.v2.x + safeDistance;
			}
			else
			{
				auxRectF.left = board.v2.x - safeDistance;
				auxRectF.right = board.v1.x + safeDistance;
			}
			if(board.v1.y < board.v2.y)
			{
				auxRectF.top = board.v1.y - safeDistance;
				auxRectF.bottom = board.v2.y + safeDistance;
			}
			else
			{
				auxRectF.top = board.v2.y - safeDistance;
				auxRectF.bottom = board.v1.y + safeDistance;
			}
			if(auxRectF.contains(body.position.x, body.position.y))
				return true;
			return false;
		}

		/// <summary>
		/// Resolves one body against one board when it is within WHEEL_RADIUS of the board line
		/// (the chassis uses the same threshold). It applies the wheel–board link along the board
		/// normal, then drive or braking along the board, then sets the body's spin from its
		/// velocity about the contact point; it returns the link's result, or 0 with no contact.
		/// </summary>
		protected float collideBodyToBoard(Body body, Board board, float dt, bool bodyIsAccelerating, bool bodyIsBraking)
		{
			float elasticForce = 0.0F;
			// Only collide body to board if body/board intersect
			Vector2D projectionPoint = auxVector;
			// projectionPoint aliases auxVector, and distanceVector, normalVector and
			// boardDirection all alias auxVector2, so each later set overwrites the one before.
			projectionPoint.set(Utils.projectionPointOnLine(body.position, board.v1, board.v2));
			Vector2D distanceVector = auxVector2;
			distanceVector.set(body.position).sub(projectionPoint);
			Vector2D appliedVelocity = auxVector3;
			if(distanceVector.magnitude() < WHEEL_RADIUS)
			{
				distanceVector = null;
				// if intersect => compute elastic force with the "springShockAbsorberWheelBoard"
				Vector2D normalVector = auxVector2;
				// v1→v2 rotated +90°, not normalized: a board from (0,0) to (2,0) gives (0,2).
				normalVector.set(board.v1.y-board.v2.y, board.v2.x - board.v1.x);
				this.auxBodyBoard.position.set(projectionPoint);
				elasticForce = springShockAbsorberWheelBoard.apply(body, this.auxBodyBoard, normalVector, dt);
				normalVector = null; // its used no more
				// Acceleration or braking is a user application
				{
					Vector2D boardDirection = auxVector2;
					// Overwrites the normal, which is no longer needed once the link has run.
					boardDirection.set(board.v2).sub(board.v1);
					float magnitude = boardDirection.magnitude();
					if(bodyIsAccelerating)
					{
						// Power = speed along the board × maxAcceleration. Regular example: at
						// speed 2 power is 32 < 44, so the push is 16·dt along the unit direction;
						// at speed 5 power is 80, so the push becomes 44/5 = 8.8 per second.
						float power = boardDirection.scalar(body.velocity)*this.maxAcceleration/magnitude;
						float factor = 0;
						if(Math.Abs(power) < this.maxPower)
						{
							factor = this.maxAcceleration/magnitude;
						}
						else
						{
							// Reached only when |power| ≥ maxPower > 0, so the dot product here is
							// not zero.
							factor = this.maxPower/Math.Abs(boardDirection.scalar(body.velocity));
						}
						// Reverses the push when the oriented area of (v1, v2, body) is negative,
						// which is when the body lies on the other side of the board line.
						if(Utils.calculateTriangleOrientedArea(board.v1, board.v2, body.position) < 0)
							factor *= -1;
						appliedVelocity.set(boardDirection).mult(factor*dt);
						body.velocity.add(appliedVelocity);
					}
					else if(bodyIsBraking)
					{
						// Pushes against the velocity's component along the board; when that
						// component is exactly zero the push goes toward v2.
						float decelerationFactor = (boardDirection.scalar(body.velocity) > 0)? -1.0F : 1.0F;
						// maxBraking 12 at dt 0.02 removes 0.24 of speed along the board per call.
						appliedVelocity.set(boardDirection).mult(this.maxBraking/magnitude*dt*decelerationFactor);
						body.velocity.add(appliedVelocity);
					}
				}
				// /Acceleration
				// body.velocity calculation
				Vector2D distanceMassPoint = auxVector4;
				// Recomputed into auxVector4 because auxVector2 was reused. Spin = (r × v)/|r|² in
				// degrees, replacing any spin setState gave: r = (0, 0.1) and v = (2, 0) give
				// −0.2/0.01 = −20 rad/s ≈ −1146°/s.
				distanceMassPoint.set(body.position).sub(projectionPoint);
				//	rotationalVelocity in DEGREES
				body.rotationalVelocity = this.RadianToDegree((distanceMassPoint.x*body.velocity.y - distanceMassPoint.y*body.velocity.x)/(distanceMassPoint.x*distanceMassPoint.x + distanceMassPoint.y*distanceMassPoint.y));
			}
			return elasticForce;
		}

		/// <summary>
		/// Writes into the caller's rectangle the box of the three body positions, padded by 0.20,
		/// tighter than the 0.38 used by checkAnyCollisionPossible.
		/// </summary>
		public void getBoundingBox(RectF boundingBox)
		{
			boundingBox.left = Math.Min(this.bodyChassis.position.x, Math.Min(this.bodyWheelBack.position.x, this.bodyWheelFront.position.x))-COLLISION_SAFE_DISTANCE_WHEELS;
			boundingBox.right = Math.Max(this.bodyChassis.position.x, Math.Max(this.bodyWheelBack.position.x, this.bodyWheelFront.position.x))+COLLISION_SAFE_DISTANCE_WHEELS;
			boundingBox.top = Math.Min(this.bodyChassis.position.y, Math.Min(this.bodyWheelBack.position.y, this.bodyWheelFront.position.y))-COLLISION_SAFE_DISTANCE_WHEELS;
			boundingBox.bottom = Math.Max(this.bodyChassis.position.y, Math.Max(this.bodyWheelBack.position.y, this.bodyWheelFront.position.y))+COLLISION_SAFE_DISTANCE_WHEELS;
		}
	}
}
