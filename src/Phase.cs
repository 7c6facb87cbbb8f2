// The steps of the touch-control training, in the order Training runs them.
public enum Phase { Look, Move, Crouch, Final }
