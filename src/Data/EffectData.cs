namespace AngryChef_Data
{
    /// <summary>
    /// One particle effect. Each min and max pair is drawn between with Random.Next in
    /// thousandths, so min must not exceed max. An element missing from the XML keeps its
    /// default of 0; a Lifetime of 0 makes no visible particles.
    /// </summary>
    public class EffectData
    {
        public string textureName;
        public float delayStartTime;

        public int minNumParticles;
        public int maxNumParticles;

        public float minInitialSpeed;
        public float maxInitialSpeed;
        public float minLifetime;
        public float maxLifetime;
        public float minRotationSpeed;
        public float maxRotationSpeed;

        /// <summary>
        /// A maxGravityOffset other than 0 makes the particles fall; otherwise they follow the
        /// acceleration range.
        /// </summary>
        public float minGravityOffset;
        public float maxGravityOffset;
        public float minAcceleration;
        public float maxAcceleration;

        public float minOrignalOpacity;
        public float maxOrignalOpacity;
        public float minMiddleOpacity;
        public float maxMiddleOpacity;
        public float minFinishOpacity;
        public float maxFinishOpacity;
        public float deltaOpacity;

        public float minOrignalScale;
        public float maxOrignalScale;
        public float minMiddleScale;
        public float maxMiddleScale;
        public float minFinishScale;
        public float maxFinishScale;
        public float deltaScale;

        /// <summary>
        /// The range of directions the particles leave in, in radians.
        /// </summary>
        public float minAngle;
        public float maxAngle;
    }
}
