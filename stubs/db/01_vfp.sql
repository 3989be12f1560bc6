-- Visual FoxPro dialect objects (stand-in for the VFP OLE DB provider's SQL engine).
CREATE FUNCTION public.vfp_cat(a text, b text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT concat(a, b) $$;
CREATE FUNCTION public.vfp_cat(a bpchar, b bpchar) RETURNS bpchar LANGUAGE sql IMMUTABLE AS $$ SELECT concat(a, b)::bpchar $$;
CREATE FUNCTION public.vfp_cat(a bpchar, b text) RETURNS bpchar LANGUAGE sql IMMUTABLE AS $$ SELECT concat(a, b)::bpchar $$;
CREATE FUNCTION public.vfp_cat(a text, b bpchar) RETURNS bpchar LANGUAGE sql IMMUTABLE AS $$ SELECT concat(a, b)::bpchar $$;
CREATE OPERATOR public.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = public.vfp_cat);
CREATE OPERATOR public.+ (LEFTARG = bpchar, RIGHTARG = bpchar, FUNCTION = public.vfp_cat);
CREATE OPERATOR public.+ (LEFTARG = bpchar, RIGHTARG = text, FUNCTION = public.vfp_cat);
CREATE OPERATOR public.+ (LEFTARG = text, RIGHTARG = bpchar, FUNCTION = public.vfp_cat);
CREATE FUNCTION public.dtos(d date) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT to_char(d, 'YYYYMMDD') $$;
CREATE FUNCTION public.dtos(d timestamp) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT to_char(d, 'YYYYMMDD') $$;
CREATE FUNCTION public.iif(c boolean, a anycompatible, b anycompatible) RETURNS anycompatible LANGUAGE sql IMMUTABLE AS $$ SELECT CASE WHEN c THEN a ELSE b END $$;
CREATE FUNCTION public.space(n int) RETURNS bpchar LANGUAGE sql IMMUTABLE AS $$ SELECT repeat(' ', n)::bpchar $$;
CREATE FUNCTION public.round(x double precision, n int) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT round(x::numeric, n) $$;
