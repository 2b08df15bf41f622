/*
 * Accumulates elapsed time toward an alarm value: start enables counting, update adds time while
 * active, and hasTriggered reports reaching the alarm and stops the timer then. reset stops it and
 * zeroes the count.
 */
using System;

namespace _360MegaAppPackHD {
    class gameTimer {
        private double alarmValue;
        private double currentValue;
        private bool active;

        public gameTimer(double alarmValueGiven) {
            alarmValue = alarmValueGiven;
            currentValue = 0;
            active = false;
        }

        public void start() {
            active = true;
        }

        public void stop() {
            active = false;
        }

        public bool isActive() {
            return active;
        }

        /// <summary>
        /// Throws once stopped, including after hasTriggered has fired, since both paths clear
        /// active.
        /// </summary>
        public void update(double updateTime) {
            if (active) {
                currentValue += updateTime;
            } else {
                throw new Exception("Timer not active.");
            }
        }

        public void reset() {
            active = false;
            currentValue = 0;
        }

        public bool hasTriggered() {
            if (currentValue >= alarmValue) {
                active = false;
            }
            return currentValue >= alarmValue;
        }

    }
}
