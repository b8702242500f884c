/*
 * Models discount group entries keyed by a position of four ids: group, subgroup, rotation and
 * price interval. A unit bundles that position with per-profile values, a default value and a
 * minimum margin. It compares and hashes by its position alone, so units with the same ids count
 * as equal in hash sets and dictionaries whatever their values. Clone builds new position and
 * value objects, so edits to a copy don't reach the source.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SelroTro.Ogolne.Slowniki.Models
{
    public class DiscoutGroupsUnit : System.IEquatable<DiscoutGroupsUnit>, System.ICloneable
    {
        public DiscoutGroupPosition Position { get; set; }
        public System.Collections.Generic.List<DiscoutGroupValues> PositionValues { get; set; }
        public float DefaultValue { get; set; }
        public decimal MinMargin { get; set; }
        public bool ForAllChildren { get; set; }
        public bool CzyNowa { get; set; }

        /// <summary>
        /// Throws NullReferenceException when Position or PositionValues is null.
        /// </summary>
        public object Clone()
        {
            return new DiscoutGroupsUnit()
            {
                DefaultValue = this.DefaultValue,
                MinMargin = this.MinMargin,
                Position = (DiscoutGroupPosition)Position.Clone(),
                PositionValues = ClonePositionValues(PositionValues)
            };
        }
        private List<DiscoutGroupValues> ClonePositionValues(List<DiscoutGroupValues> positionValues)
        {
            List<DiscoutGroupValues> clonedValues = new List<DiscoutGroupValues>(positionValues.Count);
            positionValues.ForEach(f => clonedValues.Add((DiscoutGroupValues)f.Clone()));
            return clonedValues;
        }

        public class DiscoutGroupPosition : IEquatable<DiscoutGroupPosition>, ICloneable, IEqualityComparer<DiscoutGroupPosition>
        {
            public int DiscoutGroupId { get; set; }
            public int SubGroupId { get; set; }
            public int RotationId { get; set; }
            public int PriceIntervalId { get; set; }

            [JsonIgnore]
            public bool CanBeEdited { get; set; }
            /// <summary>
            /// d must hold JSON text at run time, because the dynamic call binds to a string
            /// overload. CanBeEdited is ignored by JSON and so stays false.
            /// </summary>
            public static DiscoutGroupPosition CreateFromDynamic(dynamic d)
            {
                var o = JsonConvert.DeserializeObject<DiscoutGroupPosition>(d);
                return (DiscoutGroupPosition)o;
            }

            public object Clone()
            {
                return new DiscoutGroupPosition()
                {
                    CanBeEdited = this.CanBeEdited,
                    SubGroupId = this.SubGroupId,
                    DiscoutGroupId = this.DiscoutGroupId,
                    PriceIntervalId = this.PriceIntervalId,
                    RotationId = this.RotationId,
                };
            }

            /// <summary>
            /// Compares the four ids only; CanBeEdited plays no part. A null x throws.
            /// </summary>
            public bool Equals(DiscoutGroupPosition x)
            {
                if (x.DiscoutGroupId == this.DiscoutGroupId &&
                    x.PriceIntervalId == this.PriceIntervalId &&
                    x.RotationId == this.RotationId &&
                    x.SubGroupId == this.SubGroupId)
                    return true;
                else
                    return false;
            }
            /// <summary>
            /// Tuple order is group, subgroup, rotation, price interval (Item1 to Item4).
            /// </summary>
            public bool Equals(System.Tuple<int, int, int, int> y)
            {
                if (this.DiscoutGroupId == y.Item1 && this.PriceIntervalId == y.Item4 && this.RotationId == y.Item3 && this.SubGroupId == y.Item2)
                    return true;
                else
                    return false;
            }
            public bool Equals(DiscoutGroupPosition x, DiscoutGroupPosition y)
            {
                if (x.DiscoutGroupId == y.DiscoutGroupId &&
                    x.SubGroupId == y.SubGroupId &&
                    x.RotationId == y.RotationId &&
                    x.PriceIntervalId == y.PriceIntervalId
                    )
                    return true;
                else
                    return false;
            }
            /// <summary>
            /// Combines the group, subgroup and rotation ids, adding the group id twice and leaving
            /// out the price interval: group 2, subgroup 3 and rotation 4 give 2342. Equal
            /// positions always hash alike, while positions differing only in price interval
            /// collide but still compare unequal.
            /// </summary>
            public int GetHashCode(DiscoutGroupPosition obj)
            {
                return obj.DiscoutGroupId * 1000 + obj.SubGroupId * 100 + obj.RotationId * 10 + obj.DiscoutGroupId;
            }
            public override int GetHashCode()
            {
                return GetHashCode(this);
            }
        }
        /// <summary>
        /// One value for one profile; Clone copies both fields.
        /// </summary>
        public class DiscoutGroupValues : ICloneable
        {
            public int ProfileId { get; set; }
            public float Value { get; set; }

            public object Clone()
            {
                return new DiscoutGroupValues() { ProfileId = this.ProfileId, Value = this.Value };
            }
        }

        public bool Equals(System.Tuple<int, int, int, int> y)
        {
            return this.Position.Equals(y);
        }

        /// <summary>
        /// Delegates to the positions, so values, default and margin don't matter. A null x or a
        /// null Position throws.
        /// </summary>
        public bool Equals(DiscoutGroupsUnit x)
        {
            return x.Position.Equals(this.Position);
        }

        /// <summary>
        /// Hashes the given unit's position, not this one's.
        /// </summary>
        public int GetHashCode(DiscoutGroupsUnit obj)
        {
            return obj.Position.GetHashCode();
        }

        public override int GetHashCode()
        {
            return Position.GetHashCode();
        }
    }
    /// <summary>
    /// Pairs a unit with a display name.
    /// </summary>
    public class DiscoutGroupUnitName
    {
        public DiscoutGroupsUnit DiscoutGroupsUnit { get; set; }
        public string Name { get; set; }
    }
}
