 namespace JWT { public enum JwtHashAlgorithm { HS256, HS384, HS512 } }
