/*
 * Simulates one reusable sprite particle and derives the per-effect settings its particles share.
 * ParticleParameter is built once from EffectData: it classifies the scale and opacity curves,
 * picks gravity or acceleration, and snaps the angle limits. Particle.Initialize then draws random
 * values from the EffectData ranges for direction, speed, lifetime, spin, gravity or acceleration,
 * and starting scale and opacity. Each Update advances time, moves the particle and steps scale
 * and opacity. Active turns false once TimeSinceStart reaches Lifetime, which lets an owning pool
 * reuse the object by calling Initialize again.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using AngryChef_Data;
using AngryChef.Helpers;
using AEMobile.Android.GameFramework;
namespace AngryChef.Effects
{
    public class Particle
    {
        private EffectData EffectData;
        private ParticleParameter ParticleParameter;
        
        public Vector2 Position;
        public Vector2 Velocity;
        public Vector2 Acceleration;
        public Vector2 Direction;
        public float Lifetime;
        /// <summary>
        /// A new Particle has Lifetime and TimeSinceStart both 0, so it stays inactive until
        /// Initialize gives it a positive lifetime.
        /// </summary>
        public bool Active
        {
            get
            {
                return TimeSinceStart < Lifetime;
            }
        }
        public float TimeSinceStart;

        public float CurrentScale;
        public float OrignalScale;
        public float MiddleScale;
        public float FinishScale;

        public float CurrentOpacity;
        public float FinishOpacity;
        public float OrignalOpacity;
        public float MiddleOpacity;

        public float Rotation;
        public float DeltaRotation;
        
        #region Gravity
        /// <summary>
        /// float.MinValue marks the gravity as not yet computed. The getter fills it from
        /// GravityOffset on first read, and Initialize resets the marker so a reused particle picks
        /// up its new offset.
        /// </summary>
        private float gravity = float.MinValue;

        private float GravityOffset;

        public float Gravity
        {
            get
            {
                // Example: a GravityOffset of 50 gives a gravity of 400, which Update adds to
                // Velocity.Y once per second of dt.
                if (gravity.Equals(float.MinValue))
                    gravity = 8 * GravityOffset;
                return gravity;
            }
        }
        #endregion

        public Color Color
        {
            get
            {
               // Multiplying Color.White scales all four channels, so an opacity of 0.5 gives
               // roughly half-bright, half-alpha white. The clamp keeps values drawn outside 0..1
               // from the data ranges within limits.
               return Color.White * MathHelper.Clamp(CurrentOpacity, 0.0f, 1f);
            }
        }
        

        /// <summary>
        /// Resets every per-life field so a pooled particle can be reused. It must run before
        /// Update, because Update reads the ParticleParameter stored here.
        /// </summary>
        public void Initialize(EffectData _effectData, ParticleParameter _particleParameter, Vector2 position)
        {
            EffectData = _effectData;
            ParticleParameter = _particleParameter;

            TimeSinceStart = 0f;
            Position = position;           
            Direction = RandomDirection(_particleParameter.MinAngle, _particleParameter.MaxAngle);
            Velocity = RandomHelper.Next(RandomManager.Current, _effectData.minInitialSpeed, _effectData.maxInitialSpeed) * Direction;
            Lifetime = RandomHelper.Next(RandomManager.Current, _effectData.minLifetime, _effectData.maxLifetime);
            Rotation = RandomHelper.Next(RandomManager.Current, 0, MathHelper.TwoPi);
            DeltaRotation = RandomHelper.Next(RandomManager.Current, _effectData.minRotationSpeed, _effectData.maxRotationSpeed);            
            gravity = float.MinValue;
            // With gravity on, Acceleration is left unchanged and Update does not read it. Without
            // gravity, acceleration points along the launch direction.
            if (_particleParameter.IsGravity)
                GravityOffset = RandomHelper.Next(RandomManager.Current, _effectData.minGravityOffset, _effectData.maxGravityOffset);
            else
                Acceleration = RandomHelper.Next(RandomManager.Current, _effectData.minAcceleration, _effectData.maxAcceleration) * Direction;

            // The starting opacity depends on the curve. None takes a value from the finish range
            // and keeps it for the whole life. OnlyDecrease starts at the middle value, and
            // OnlyIncrease and Both start at the original value.
            switch (_particleParameter.OpacityCategory)
            {
                case OpacityCategory.None:
                    CurrentOpacity = RandomHelper.Next(RandomManager.Current, _effectData.minFinishOpacity, _effectData.maxFinishOpacity);
                    break;
                case OpacityCategory.OnlyIncrease:
                    OrignalOpacity = RandomHelper.Next(RandomManager.Current, _effectData.minOrignalOpacity, _effectData.maxOrignalOpacity);
                    CurrentOpacity = OrignalOpacity;
                    break;
                case OpacityCategory.OnlyDecrease:
                    MiddleOpacity = RandomHelper.Next(RandomManager.Current, _effectData.minMiddleOpacity, _effectData.maxMiddleOpacity);
                    CurrentOpacity = MiddleOpacity;
                    break;
                case OpacityCategory.Both:
                    OrignalOpacity = RandomHelper.Next(RandomManager.Current, _effectData.minOrignalOpacity, _effectData.maxOrignalOpacity);
                    MiddleOpacity = RandomHelper.Next(RandomManager.Current, _effectData.minMiddleOpacity, _effectData.maxMiddleOpacity);
                    CurrentOpacity = OrignalOpacity;
                    break;
                default:
                    break;
            }
            // FinishOpacity is drawn for every category. For None it is a separate draw from the
            // starting value, and ChangeScaleAndOpacity does not read it.
            FinishOpacity = RandomHelper.Next(RandomManager.Current, _effectData.minFinishOpacity, _effectData.maxFinishOpacity);

            // Scale is set up by the same scheme as opacity.
            switch (_particleParameter.ScaleCategory)
            {
                case ScaleCategory.None:
                    CurrentScale = RandomHelper.Next(RandomManager.Current, _effectData.minFinishScale, _effectData.maxFinishScale);
                    break;
                case ScaleCategory.OnlyIncrease:
                    OrignalScale = RandomHelper.Next(RandomManager.Current, _effectData.minOrignalScale, _effectData.maxOrignalScale);
                    CurrentScale = OrignalScale;
                    break;
                case ScaleCategory.OnlyDecrease:
                    MiddleScale = RandomHelper.Next(RandomManager.Current, _effectData.minMiddleScale, _effectData.maxMiddleScale);
                    CurrentScale = MiddleScale;
                    break;
                case ScaleCategory.Both:
                    OrignalScale = RandomHelper.Next(RandomManager.Current, _effectData.minOrignalScale, _effectData.maxOrignalScale);
                    MiddleScale = RandomHelper.Next(RandomManager.Current, _effectData.minMiddleScale, _effectData.maxMiddleScale);
                    CurrentScale = OrignalScale;
                    break;
                default:
                    break;
            }
            FinishScale = RandomHelper.Next(RandomManager.Current, _effectData.minFinishScale, _effectData.maxFinishScale);
        }



        /// <summary>
        /// Angles are in radians. For example, an angle of π/4 gives a unit vector of about (0.707,
        /// 0.707).
        /// </summary>
        private Vector2 RandomDirection(float _minAngle, float _maxAngle)
        {
            float angle = RandomHelper.Next(RandomManager.Current, _minAngle, _maxAngle);
            return new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
        }

        private Vector2 RandomPiToPiDirection()
        {
            float angle = RandomHelper.Next(RandomManager.Current, -MathHelper.Pi, MathHelper.Pi);
            return new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
        }
        /// <summary>
        /// Each call moves scale and opacity by the fixed DeltaScale and DeltaOpacity, not scaled
        /// by dt, so how fast a curve moves depends on how often Update runs. The clamps hold each
        /// value at its target: OnlyIncrease with Orignal 0.5, Finish 1 and delta 0.1 reaches 1
        /// after five calls and stays there.
        /// </summary>
        private void ChangeScaleAndOpacity()
        {
            switch (ParticleParameter.ScaleCategory)
            {
                case ScaleCategory.OnlyIncrease:
                    CurrentScale += ParticleParameter.DeltaScale;
                    CurrentScale = MathHelper.Clamp(CurrentScale, OrignalScale, FinishScale);
                    break;
                case ScaleCategory.OnlyDecrease:
                    CurrentScale -= ParticleParameter.DeltaScale;
                    CurrentScale = MathHelper.Clamp(CurrentScale, FinishScale, MiddleScale);
                    break;
                case ScaleCategory.Both:
                    // Both rises toward the middle value during the first half of the lifetime and
                    // falls toward the finish value in the second half. With Lifetime 2, the
                    // switch happens once TimeSinceStart reaches 1.
                    if (TimeSinceStart < Lifetime / 2)
                    {
                        CurrentScale += ParticleParameter.DeltaScale;
                        CurrentScale = MathHelper.Clamp(CurrentScale, OrignalScale, MiddleScale);
                    }
                    else
                    {
                        CurrentScale -= ParticleParameter.DeltaScale;
                        CurrentScale = MathHelper.Clamp(CurrentScale, FinishScale, MiddleScale);
                    }
                    break;
                default:
                    break;
            }
            // This switch has no None case, so a particle whose opacity category is None keeps its
            // starting opacity.
            switch (ParticleParameter.OpacityCategory)
            {
                case OpacityCategory.OnlyIncrease:
                    CurrentOpacity += ParticleParameter.DeltaOpacity;
                    CurrentOpacity = MathHelper.Clamp(CurrentOpacity, OrignalOpacity, FinishOpacity);
                    break;
                case OpacityCategory.OnlyDecrease:
                    CurrentOpacity -= ParticleParameter.DeltaOpacity;
                    CurrentOpacity = MathHelper.Clamp(CurrentOpacity, FinishOpacity, MiddleOpacity);
                    break;
                case OpacityCategory.Both:
                    if (TimeSinceStart < Lifetime / 2)
                    {
                        CurrentOpacity += ParticleParameter.DeltaOpacity;
                        CurrentOpacity = MathHelper.Clamp(CurrentOpacity, OrignalOpacity, MiddleOpacity);
                    }
                    else
                    {
                        CurrentOpacity -= ParticleParameter.DeltaOpacity;
                        CurrentOpacity = MathHelper.Clamp(CurrentOpacity, FinishOpacity, MiddleOpacity);
                    }
                    break;
            }
        }
        /// <summary>
        /// Time is advanced first, so Active and the half-life test in ChangeScaleAndOpacity both
        /// see the new time.
        /// </summary>
        public void Update(float dt)
        {
            //Lifetime 이 0 이면 lifetime도 0이므로 Active를 통해 움직이지 않는다.
            TimeSinceStart += dt;
            // Exactly one velocity rule applies per call: gravity, the delayed curl, or plain
            // acceleration. A gravity particle never curls.
            if (ParticleParameter.IsGravity)
                Velocity = new Vector2(Velocity.X, (Velocity.Y + Gravity * dt));
            else if(ParticleParameter.DelayStartTime > 0 && TimeSinceStart > ParticleParameter.DelayStartTime)
            {
                // After DelayStartTime, each call blends the velocity with a copy of itself turned
                // by π/10 (18 degrees). This turns the heading by about 12 degrees, and the result
                // is rescaled to 4/5 of the old speed: a speed of 100 becomes 80, then 64, so the
                // particle spirals as it slows.
                float mag = Velocity.Length();
                Matrix mat = Matrix.CreateRotationZ(MathHelper.PiOver2 / 5);
                Vector2 newDirection = Vector2.Transform(Velocity, mat);
                Vector2 totalDir = Velocity / 2 + newDirection;
                Velocity = totalDir / totalDir.Length() * mag * 4 / 5;
                
            }
            
            else
                Velocity += Acceleration * dt;

            // Position uses the velocity just updated in this call, so a change in velocity shows
            // up in the same frame.
            Position +=  Velocity * dt;
            Rotation += DeltaRotation * dt;
            
            ChangeScaleAndOpacity();
        }
        /// <summary>
        /// This variant always adds Gravity to Velocity.Y, whatever IsGravity is set to, and
        /// multiplies only the displacement by velocity. The stored Velocity is not scaled, so a
        /// velocity of 2 moves the particle twice as far per call without compounding.
        /// </summary>
        public void Update(float dt ,float velocity)
        {
            TimeSinceStart += dt;
            Velocity = new Vector2(Velocity.X, (Velocity.Y + Gravity * dt));
            Position += Velocity * dt *velocity;
            Rotation += DeltaRotation * dt;
            ChangeScaleAndOpacity();
        }
    }

    /// <summary>
    /// Per-effect settings shared by every particle of one ParticleSystem. They are built once from
    /// EffectData, and particles only read them.
    /// </summary>
    public class ParticleParameter
    {
        private EffectData EffectData;
        public Texture2D Texture;
        public String TextureName;
        public Vector2 Origin;

        public float DelayStartTime;

        public bool IsGravity;

        public ScaleCategory ScaleCategory;
        public float DeltaScale;

        public OpacityCategory OpacityCategory;
        public float DeltaOpacity;

        public float MinAngle;
        public float MaxAngle;

        public ParticleParameter(Texture2D _texture, EffectData _effectData)
        {
            Texture = _texture;
            // Uses the texture's centre for rotation and scaling. The division is integer, so a
            // 33×33 texture gets an origin of (16, 16).
            Origin = new Vector2(_texture.Width / 2, _texture.Height / 2);
            TextureName = _effectData.textureName;
            DelayStartTime = _effectData.delayStartTime;
            // Any nonzero maxGravityOffset turns gravity on. Zero sends Particle.Update down the
            // delayed-curl or acceleration path instead.
            IsGravity = _effectData.maxGravityOffset == 0 ? false : true;
            
            // A zero maxOrignalScale turns off the rising phase, and a zero minMiddleScale turns
            // off the falling phase. For example, maxOrignalScale 0 with minMiddleScale 1.2 gives
            // OnlyDecrease.
            if (_effectData.maxOrignalScale == 0 && _effectData.minMiddleScale == 0)
                this.ScaleCategory = ScaleCategory.None;
            else if (_effectData.maxOrignalScale == 0 && _effectData.minMiddleScale != 0)
                this.ScaleCategory = ScaleCategory.OnlyDecrease;
            else if(_effectData.maxOrignalScale != 0 && _effectData.minMiddleScale == 0)
                this.ScaleCategory = ScaleCategory.OnlyIncrease;
            else
                this.ScaleCategory = ScaleCategory.Both;
            
            // For None, DeltaScale stays 0.
            if (ScaleCategory != ScaleCategory.None)
                this.DeltaScale = _effectData.deltaScale;
            
            // Opacity is classified by the same rule, using the opacity fields.
            if (_effectData.maxOrignalOpacity == 0 && _effectData.minMiddleOpacity == 0)
                this.OpacityCategory = OpacityCategory.None;
            else if (_effectData.maxOrignalOpacity == 0 && _effectData.minMiddleOpacity != 0)
                this.OpacityCategory = OpacityCategory.OnlyDecrease;
            else if (_effectData.maxOrignalOpacity != 0 && _effectData.minMiddleOpacity == 0)
                this.OpacityCategory = OpacityCategory.OnlyIncrease;
            else
                this.OpacityCategory = OpacityCategory.Both;

            if (OpacityCategory != OpacityCategory.None)
                this.DeltaOpacity = _effectData.deltaOpacity;

            this.MinAngle = ChangeExactAngle(_effectData.minAngle);
            this.MaxAngle = ChangeExactAngle(_effectData.maxAngle);
        }
        /// <summary>
        /// Replaces the rounded values stored in data for ±π/4, ±π/2, ±π and ±2π with the exact
        /// MathHelper constants. The test is exact float equality, so only those literals match;
        /// any other angle is returned unchanged.
        /// </summary>
        private float ChangeExactAngle(float angle)
        {
            if (angle == -6.28f)
                return -MathHelper.TwoPi;
            else if (angle == -3.14f)
                return -MathHelper.Pi;
            else if (angle == -1.57f)
                return -MathHelper.PiOver2;
            else if (angle == -0.785f)
                return -MathHelper.PiOver4;
            else if (angle == 0.785f)
                return MathHelper.PiOver4;
            else if (angle == 1.57f)
                return MathHelper.PiOver2;
            else if (angle == 3.14f)
                return MathHelper.Pi;
            else if (angle == 6.28f)
                return MathHelper.TwoPi;
            else
                return angle;
        }
        
    }
}
