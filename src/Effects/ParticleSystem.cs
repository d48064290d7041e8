/*
 * Runs one effect as a fixed pool of Particle objects that share a single ParticleParameter. The
 * constructor allocates every particle up front and queues them as free. AddParticles dequeues a
 * random number of them and initializes them at a position, Update advances the live ones and
 * requeues each as it expires, and Draw renders only the live ones. IsActive lets a finished
 * system skip work until AddParticles is called again.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using AngryChef_Data;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.XNA.Graphics;
namespace AngryChef.Effects
{
    public class ParticleSystem
    {
        EffectData EffectData;
        ParticleParameter ParticleParameter;

        /// <summary>
        /// Particles holds every pooled particle and is what Update and Draw scan. FreeParticles
        /// holds the ones ready for reuse.
        /// </summary>
        Particle[] Particles;
        Queue<Particle> FreeParticles;

        public int ParticlesCount { get; private set; }
        public String TextureName { get; private set; }
        public bool IsActive { get; set; }
        public int FreeParticleCount
        {

            get { return FreeParticles.Count; }
        }


        /// <summary>
        /// 파티클 시스템을 만든다.
        /// </summary>
        /// <param name="_howManyEffects">이펙트 파일의 갯수를 입력해줍니다.</param>
        /// <param name="_effectData">AngryChef_Data.EffectData_list.effectData[_effectNumber] 에서 effectData 의 값을 넣어줍니다.</param>
        public ParticleSystem(Texture2D _texture, int _howManyEffects, EffectData _effectData)
        {
            TextureName = _texture.Name;
            IsActive = true;
            // The pool is sized so that many bursts at the maximum count can overlap. For example,
            // 3 effects with maxNumParticles 20 give 60 particles.
            ParticlesCount = _howManyEffects * _effectData.maxNumParticles;
            Particles = new Particle[ParticlesCount];
            FreeParticles = new Queue<Particle>(ParticlesCount);
            ParticleParameter = new ParticleParameter(_texture, _effectData);
            EffectData = _effectData;
            for (int i = 0; i < Particles.Length; i++)
            {
                // New particles are inactive, so they wait in the queue without being updated or
                // drawn.
                Particles[i] = new Particle();
                FreeParticles.Enqueue(Particles[i]);
            }
        }

        public void AddParticles(Vector2 position)
        {
            IsActive = true;
            int numParticles = RandomManager.Current.Next(EffectData.minNumParticles, EffectData.maxNumParticles);

            // If the queue empties, the burst is cut short; live particles are never taken over.
            for (int i = 0; i < numParticles && FreeParticles.Count > 0; i++)
            {
                //initialize and add a new particle
                Particle p = FreeParticles.Dequeue();
                p.Initialize(this.EffectData, ParticleParameter,position);
            }
        }

        public virtual bool Update(TimeSpan elapsedTime)
        {
            if (!IsActive)
                return false;

            float dt = (float)elapsedTime.TotalSeconds;
            
            // This becomes true when any particle is still active.
            bool anyActive = false;
            for (int i = 0; i < Particles.Length; i++)
            {
                if (Particles[i].Active)
                {
                    // anyActive reflects the state before this update. So the call in which the
                    // last particle expires still returns true, and the next call turns IsActive
                    // off and returns false.
                    if (!anyActive)
                        anyActive = true;

                    Particles[i].Update(dt);
                    // A particle goes back to the queue in the same pass in which it expires, so
                    // it is ready for the next AddParticles.
                    if (!Particles[i].Active)
                        FreeParticles.Enqueue(Particles[i]);
                }
            }
            if (!anyActive)
                IsActive = false;
            return IsActive;

        }
        /// <summary>
        /// Same as Update, but passes velocity on to Particle.Update(dt, velocity), which scales
        /// only each particle's displacement.
        /// </summary>
        public virtual bool Update(TimeSpan elapsedTime ,float velocity)
        {
            if (!IsActive)
                return false;

            float dt = (float)elapsedTime.TotalSeconds;

            bool anyActive = false;
            for (int i = 0; i < Particles.Length; i++)
            {
                if (Particles[i].Active)
                {
                    if (!anyActive)
                        anyActive = true;

                    Particles[i].Update(dt,velocity);
                    if (!Particles[i].Active)
                        FreeParticles.Enqueue(Particles[i]);
                }
            }
            if (!anyActive)
                IsActive = false;
            return IsActive;

        }
        public virtual void Draw(AESpriteBatch SpriteBatch)
        {
            if (!IsActive)
                return;
            for (int i = 0; i < Particles.Length; i++)
            {
                if (!Particles[i].Active)
                    continue;

                // A null source rectangle draws the whole texture. All particles share the texture
                // and origin and differ only in position, tint, rotation and scale.
                SpriteBatch.Draw(ParticleParameter.Texture, Particles[i].Position, null, Particles[i].Color,
                                Particles[i].Rotation, ParticleParameter.Origin, Particles[i].CurrentScale,
                                SpriteEffects.None, 0);
            }
        }

    }



}
