/*
 * Keeps a look-at point and zoom scale for a rectangular area. setLimitsAndLookAll stores the
 * limits and snaps to a view that fits them. lookAtSmooth then eases toward a target each frame:
 * either that fitted view or one following a reference point, with zoom growing with its speed.
 */
using System;
using BikeraceWP.common;
using BikeraceWP.engine;

namespace BikeraceWP.bikerace
{
	public class Camera {	

		protected const float SPREAD_MARGIN_MIN = 0.03F;
		protected const float SPREAD_MARGIN_MAX = 0.03F;

		protected Vector2D lookAtVector = new Vector2D();
		protected RectF limits = new RectF();
		protected float scaleFactor = 2.5F;

		// auxiliar objects
		protected Vector2D auxVector = new Vector2D();


		public Camera () {
		}

		// ********* Getters ********* \\
		public RectF getLimits(){
			return this.limits;
		}
		
		public Vector2D getLookAtPosition(){
			return this.lookAtVector;
		}
		
		public float getScale(){
			return this.scaleFactor;
		}

		// Just set the attributes lookAtVector and scaleFactor
		public void lookAtSmooth(Vector2D refPos, Vector2D refVel, float displacementFactorX, float dt, float filterK, float zoomRatio, bool zoomOutMode, float screenRatio)
		{
			if(refPos == null) throw new ArgumentNullException("RefPos cannot be null!");
			if(refVel == null) throw new ArgumentNullException("RefVel cannot be null!");

			// Aliases auxVector and is mutated into the easing step below.
			Vector2D targetPosition = this.auxVector;
			//calculating X scale;
			float targetScaleFactor;

			if(zoomOutMode){
				targetScaleFactor = calculateScaleFactorForZoomOut(this.limits, screenRatio);
				targetPosition.set((this.limits.right+ this.limits.left)/2F, (this.limits.top+this.limits.bottom)/2F);
			}else{
				// Target scale rises with speed: 1.5 at rest, 2.0 at speed 6, approaching 2.5.
				targetScaleFactor = 2.5F - 1/(1 + refVel.magnitude()/6);
				targetPosition.set(refPos);
				targetPosition.x += this.scaleFactor*(displacementFactorX);
				// Vertical lead is scale·1.6·atan(vy/6)/(2π), bounded by ±0.4·scale.
				targetPosition.y += this.scaleFactor*1.6F*((float)System.Math.Atan(refVel.y/6)/(float)Math.PI/2);
				float minLookAtY = this.limits.bottom + targetScaleFactor - 0.2F;
				if(targetPosition.y < minLookAtY) targetPosition.y = minLookAtY;
			}


			// First-order easing moves filterK·dt of the remaining gap per call, with the scale's
			// step also divided by zoomRatio; filterK 5 and dt 0.02 close 10% per frame.
			this.scaleFactor += filterK*(targetScaleFactor - this.scaleFactor)*dt/zoomRatio;
			targetPosition.sub(this.lookAtVector).mult(filterK*dt);
			this.lookAtVector.add(targetPosition);
		

		} 

		// Just set the attributes limits, lookAtVector and scaleFactor
		public void setLimitsAndLookAll(RectF limits, float screenRatio)
		{
			if(limits == null) throw new ArgumentNullException("Limits cannot be null!");
			this.limits.set(limits);
			this.scaleFactor = calculateScaleFactorForZoomOut(limits, screenRatio);
			this.lookAtVector.set(limits.right + limits.left, limits.top + limits.bottom).div(2);
		}

		/// <summary>
		/// Fits the larger of width/screenRatio and height: width 10, ratio 2 and height 3 give
		/// 5/1.94 ≈ 2.58, while spans up to 1.94 keep scale 1.
		/// </summary>
		private static float calculateScaleFactorForZoomOut(RectF limits, float screenRatio){
			float limitWidthFinal = Math.Abs(limits.width())/screenRatio;
			float limitHeightFinal = Math.Abs(limits.height());
			float limitMaximum = System.Math.Max(limitWidthFinal, limitHeightFinal);
			if(limitMaximum > 1.94F){
                return limitMaximum/1.94F;
			}else{
				return 1F;
			}
		}

	}

}
